// Stand-in for POS for .NET (Microsoft.PointOfService): PosExplorer lists the devices of the POS
// configuration file (HKLM\SOFTWARE\POSfor.NET value Configuration) whose service object it finds,
// by its ServiceObject attribute, among the assemblies of the control assemblies folder
// (HKLM\SOFTWARE\POSfor.NET\ControlAssemblies), and creates that service object bound to its
// device.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Microsoft.PointOfService.BaseServiceObjects;
using Microsoft.Win32;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Only some of POS for .NET's DeviceInfo is here; for example, it has no IsDefault or IsLegacy
    /// property.
    /// </summary>
    public class DeviceInfo
    {
        internal Type ServiceObjectType;
        internal Dictionary<string, string> Configuration;

        public string Type { get; internal set; }
        public string ServiceObjectName { get; internal set; }
        public string[] LogicalNames { get; internal set; }
        public string HardwarePath { get; internal set; }
        public string Description { get; internal set; }
        public string ManufacturerName { get; internal set; }
        public Version ServiceObjectVersion { get; internal set; }
        public Version UposVersion { get; internal set; }
    }

    public class DeviceCollection : ReadOnlyCollection<DeviceInfo>
    {
        internal DeviceCollection(IList<DeviceInfo> devices) : base(devices) { }
    }

    public class DeviceChangedEventArgs : EventArgs
    {
        public DeviceChangedEventArgs(DeviceInfo device) { Device = device; }
        public DeviceInfo Device { get; private set; }
    }

    public delegate void DeviceChangedEventHandler(object sender, DeviceChangedEventArgs e);

    /// <summary>
    /// Lists only devices from the configuration file whose service object is a .NET type with the
    /// ServiceObject attribute; POS for .NET also lists legacy OPOS controls.
    /// </summary>
    public class PosExplorer
    {
        readonly ISynchronizeInvoke synchronizingObject;
        readonly List<DeviceInfo> devices = new List<DeviceInfo>();

        public PosExplorer() : this(null) { }

        /// <summary>
        /// The synchronizing object is only passed on to printers that CreateInstance makes, since
        /// this explorer raises no events of its own.
        /// </summary>
        public PosExplorer(ISynchronizeInvoke synchronizingObject)
        {
            this.synchronizingObject = synchronizingObject;
            try
            {
                Load();
            }
            catch (Exception)
            {
                // A missing or unreadable configuration lists no devices.
            }
        }

        // Raised when a Plug and Play device comes or goes; there are none here.
        public event DeviceChangedEventHandler DeviceAddedEvent { add { } remove { } }
        /// <summary>
        /// Handlers added to either event are dropped, so none is ever called.
        /// </summary>
        public event DeviceChangedEventHandler DeviceRemovedEvent { add { } remove { } }

        static string ReadValue(string key, string name)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key))
                return k == null ? null : k.GetValue(name) as string;
        }

        void Load()
        {
            string configuration = ReadValue("SOFTWARE\\POSfor.NET", "Configuration");
            string folder = ReadValue("SOFTWARE\\POSfor.NET\\ControlAssemblies", "");
            var types = new List<Type>();
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                try
                {
                    types.AddRange(Assembly.LoadFrom(file).GetExportedTypes()
                        .Where(t => Attribute.IsDefined(t, typeof(ServiceObjectAttribute))));
                }
                catch (Exception)
                {
                    // Not a service object assembly.
                }
            }
            var doc = new XmlDocument();
            doc.Load(configuration);
            foreach (XmlElement so in doc.DocumentElement.SelectNodes("ServiceObject"))
            {
                string deviceType = so.GetAttribute("Type"), name = so.GetAttribute("Name");
                Type type = types.FirstOrDefault(t =>
                {
                    var a = (ServiceObjectAttribute)Attribute.GetCustomAttribute(t, typeof(ServiceObjectAttribute));
                    return a.Name == name && a.DeviceType == deviceType;
                });
                if (type == null)
                    continue;
                var attribute = (ServiceObjectAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceObjectAttribute));
                var company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(type.Assembly, typeof(AssemblyCompanyAttribute));
                foreach (XmlElement device in so.SelectNodes("Device"))
                {
                    devices.Add(new DeviceInfo
                    {
                        ServiceObjectType = type,
                        Configuration = device.SelectNodes("Property").Cast<XmlElement>()
                            .GroupBy(p => p.GetAttribute("Name")).ToDictionary(g => g.Key, g => g.First().GetAttribute("Value")),
                        Type = deviceType,
                        ServiceObjectName = name,
                        LogicalNames = device.SelectNodes("LogicalName").Cast<XmlElement>().Select(l => l.GetAttribute("Name")).ToArray(),
                        HardwarePath = device.GetAttribute("HardwarePath"),
                        Description = attribute.Description,
                        ManufacturerName = company == null ? string.Empty : company.Company,
                        ServiceObjectVersion = type.Assembly.GetName().Version,
                        UposVersion = attribute.UposVersion,
                    });
                }
            }
        }

        public DeviceCollection GetDevices()
        {
            return new DeviceCollection(devices);
        }

        public DeviceCollection GetDevices(string type)
        {
            return new DeviceCollection(devices.Where(d => d.Type == type).ToList());
        }

        // The device of that type with that logical name, or null.
        public DeviceInfo GetDevice(string type, string logicalName)
        {
            return devices.FirstOrDefault(d => d.Type == type &&
                d.LogicalNames.Any(n => string.Equals(n, logicalName, StringComparison.OrdinalIgnoreCase)));
        }

        // Creates the device's service object, which answers GetConfigurationProperty from the
        // device's properties already in its constructor.
        public PosCommon CreateInstance(DeviceInfo device)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            PosPrinterBase.PendingConfiguration = device.Configuration;
            PosPrinterBase.PendingPath = device.HardwarePath;
            try
            {
                PosCommon instance = (PosCommon)Activator.CreateInstance(device.ServiceObjectType);
                var printer = instance as PosPrinterBase;
                if (printer != null)
                    printer.SynchronizingObject = synchronizingObject;
                return instance;
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                PosPrinterBase.PendingConfiguration = null;
                PosPrinterBase.PendingPath = null;
            }
        }
    }
}
