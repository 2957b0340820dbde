// Stand-in for POS for .NET (Microsoft.PointOfService): PosCommon, what every device offers its
// client. PosPrinterBase (BaseServiceObjects) implements it.
using System;

namespace Microsoft.PointOfService
{
    public abstract class PosCommon : IDisposable
    {
        public abstract ControlState State { get; }
        public abstract bool Claimed { get; }
        public abstract bool DeviceEnabled { get; set; }
        public abstract bool FreezeEvents { get; set; }
        public abstract string CheckHealthText { get; }
        public abstract string DeviceDescription { get; }
        public abstract string DeviceName { get; }
        public abstract string ServiceObjectDescription { get; }
        public abstract Version ServiceObjectVersion { get; }
        public abstract DeviceCompatibilities Compatibility { get; }
        public abstract bool CapStatisticsReporting { get; }
        public abstract bool CapUpdateStatistics { get; }
        public abstract bool CapCompareFirmwareVersion { get; }
        public abstract bool CapUpdateFirmware { get; }
        public abstract PowerReporting CapPowerReporting { get; }
        public abstract PowerState PowerState { get; }
        public abstract PowerNotification PowerNotify { get; set; }

        public abstract void Open();
        public abstract void Close();
        public abstract void Claim(int timeout);
        public abstract void Release();
        public abstract string CheckHealth(HealthCheckLevel level);
        public abstract DirectIOData DirectIO(int command, int data, object obj);
        public abstract void ResetStatistic(string statistic);
        public abstract void ResetStatistics();
        public abstract void ResetStatistics(string[] statistics);
        public abstract void ResetStatistics(StatisticCategories statistics);
        public abstract string RetrieveStatistic(string statistic);
        public abstract string RetrieveStatistics();
        public abstract string RetrieveStatistics(string[] statistics);
        public abstract string RetrieveStatistics(StatisticCategories statistics);
        public abstract void UpdateStatistic(string name, object value);
        public abstract void UpdateStatistics(Statistic[] statistics);
        public abstract void UpdateStatistics(StatisticCategories statistics, object value);
        public abstract CompareFirmwareResult CompareFirmwareVersion(string firmwareFileName);
        public abstract void UpdateFirmware(string firmwareFileName);

        public abstract event DirectIOEventHandler DirectIOEvent;
        public abstract event StatusUpdateEventHandler StatusUpdateEvent;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}
