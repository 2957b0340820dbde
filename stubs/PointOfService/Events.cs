// Stand-in for POS for .NET (Microsoft.PointOfService): exceptions, attributes, event arguments
// and the other small types that the suite uses.
using System;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Only the printer's type name is defined here; the POS for .NET class also has a constant for
    /// each other device type, such as Scanner or CashDrawer.
    /// </summary>
    public static class DeviceType
    {
        public const string PosPrinter = "PosPrinter";
    }

    public class PosException : Exception
    {
        public PosException(string message) : base(message) { }
        public PosException(string message, Exception inner) : base(message, inner) { }
    }

    public class PosControlException : PosException
    {
        public PosControlException(string message, ErrorCode errorCode) : this(message, errorCode, 0) { }
        public PosControlException(string message, ErrorCode errorCode, int errorCodeExtended) : base(message)
        {
            ErrorCode = errorCode;
            ErrorCodeExtended = errorCodeExtended;
        }
        public ErrorCode ErrorCode { get; private set; }
        public int ErrorCodeExtended { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceObjectAttribute : Attribute
    {
        public ServiceObjectAttribute(string deviceType, string name, string description, int uposMajorVersion, int uposMinorVersion)
        {
            DeviceType = deviceType;
            Name = name;
            Description = description;
            UposVersion = new Version(uposMajorVersion, uposMinorVersion);
        }
        public string DeviceType { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Version UposVersion { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class HardwareIdAttribute : Attribute
    {
        public HardwareIdAttribute(string fromId, string toId)
        {
            From = fromId;
            To = toId;
        }
        public string From { get; private set; }
        public string To { get; private set; }
    }

    public interface ILegacyControlObject
    {
        BinaryConversion BinaryConversion { get; set; }
        string ControlObjectDescription { get; }
        Version ControlObjectVersion { get; }
    }

    public class Statistic
    {
        public Statistic(string name, object value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public struct DirectIOData
    {
        public DirectIOData(int data, object obj)
        {
            Data = data;
            Object = obj;
        }
        public int Data { get; private set; }
        public object Object { get; private set; }
    }

    public class PosEventArgs : EventArgs
    {
        public DateTime TimeStamp { get; } = DateTime.Now;
    }

    public class DirectIOEventArgs : PosEventArgs
    {
        public DirectIOEventArgs(int eventNumber, int data, object obj)
        {
            EventNumber = eventNumber;
            Data = data;
            Object = obj;
        }
        public int EventNumber { get; private set; }
        public int Data { get; set; }
        public object Object { get; set; }
    }

    public class StatusUpdateEventArgs : PosEventArgs
    {
        public StatusUpdateEventArgs(int status) { Status = status; }
        public int Status { get; private set; }
    }

    public class OutputCompleteEventArgs : PosEventArgs
    {
        public OutputCompleteEventArgs(int outputId) { OutputId = outputId; }
        public int OutputId { get; private set; }
    }

    public class DeviceErrorEventArgs : PosEventArgs
    {
        public DeviceErrorEventArgs(ErrorCode errorCode, int errorCodeExtended, ErrorLocus errorLocus, ErrorResponse errorResponse)
        {
            ErrorCode = errorCode;
            ErrorCodeExtended = errorCodeExtended;
            ErrorLocus = errorLocus;
            ErrorResponse = errorResponse;
        }
        public ErrorCode ErrorCode { get; private set; }
        public int ErrorCodeExtended { get; private set; }
        public ErrorLocus ErrorLocus { get; private set; }
        public ErrorResponse ErrorResponse { get; set; }
    }

    public delegate void DirectIOEventHandler(object sender, DirectIOEventArgs e);
    public delegate void StatusUpdateEventHandler(object sender, StatusUpdateEventArgs e);
    public delegate void OutputCompleteEventHandler(object sender, OutputCompleteEventArgs e);
    public delegate void DeviceErrorEventHandler(object sender, DeviceErrorEventArgs e);
}
