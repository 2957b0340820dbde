// Stand-in for POS for .NET's own setup (POSfor.NET1_1_1.exe /ADDLOCAL Runtime), which VelveLor
// starts when POS for .NET is absent. It writes only what VelveLor then checks and reads: the
// POSfor.NET registry values and an empty configuration file. The folder it stands in is used as
// POS for .NET's install folder and control assemblies folder.
using System;
using System.IO;
using Microsoft.Win32;

static class POSSetup
{
    static void Main(string[] args)
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        using (RegistryKey pos = Registry.LocalMachine.CreateSubKey("SOFTWARE\\POSfor.NET"))
        {
            string config = pos.GetValue("Configuration") as string;
            if (string.IsNullOrEmpty(config))
                config = Path.Combine(folder, "Configuration.xml");
            if (!File.Exists(config))
                File.WriteAllText(config, "<PointOfServiceConfig/>");
            pos.SetValue("Configuration", config);
            using (RegistryKey ca = pos.CreateSubKey("ControlAssemblies"))
                ca.SetValue("", folder);
            using (RegistryKey setup = pos.CreateSubKey("Setup"))
                setup.SetValue("InstallPath", folder);
            pos.CreateSubKey("Logging").Close();
        }
    }
}
