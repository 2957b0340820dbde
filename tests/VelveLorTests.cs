/*
 * Checks that calling VelveLor's non-public static Main with POSINSTALL runs the setup executable
 * and writes registry and XML configuration. It stages an install folder, clears the POSfor.NET
 * key and points the FendaVel default value at the folder, then reads back what Main wrote.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;
using Xunit;

public class VelveLorTests
{
    [Fact]
    public void InstallModeRunsSetupAndWritesConfiguration()
    {
        string inst = Helpers.NewFolder();
        Directory.CreateDirectory(Path.Combine(inst, "LOGS"));
        File.Copy(Path.Combine(Helpers.Bin, "POSfor.NET1_1_1.exe"), Path.Combine(inst, "POSfor.NET1_1_1.exe"));
        // Deleting the key first means the values read later can only come from this run.
        Helpers.DeleteKey("SOFTWARE\\POSfor.NET");
        Helpers.SetValue("SOFTWARE\\FendaVel", "", inst);

        MethodInfo main = typeof(VelveLor.VelveLor).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        // Main is not public, so it is invoked through reflection; StartSta leaves this thread
        // free to dismiss the message box.
        var t = Helpers.StartSta(() => main.Invoke(null, new object[] { new[] { "POSINSTALL" } }));
        Assert.Contains("Setup Completed", Helpers.CloseMessageBox(60));
        t.WaitOne(10000);

        string config;
        using (RegistryKey pos = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.NET"))
            config = (string)pos.GetValue("Configuration");
        var doc = new XmlDocument();
        doc.Load(config);
        // The configuration must list CPCLSO and a ZPLSO PRINTMANAGER device on ETHERNET port
        // 9100.
        Assert.NotNull(doc.SelectSingleNode("/PointOfServiceConfig/ServiceObject[@Name='CPCLSO']"));
        XmlNode pm = doc.SelectSingleNode("/PointOfServiceConfig/ServiceObject[@Name='ZPLSO']/Device[LogicalName/@Name='PRINTMANAGER']");
        Assert.Equal("ETHERNET", pm.SelectSingleNode("Property[@Name='interface']/@Value").Value);
        Assert.Equal("9100", pm.SelectSingleNode("Property[@Name='portNumber']/@Value").Value);
        using (RegistryKey log = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.NET\\Logging"))
        {
            Assert.Equal(Path.Combine(inst, "LOGS"), log.GetValue("Location"));
            Assert.Equal("FendaVel", log.GetValue("Name"));
        }
    }
}
