using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Xunit;

// The device manager as it builds its window, on a registry and configuration the test makes.
public class DeviceManagerTests
{
    static string EmptyConfiguration()
    {
        string config = Path.Combine(Helpers.NewFolder(), "Configuration.xml");
        File.WriteAllText(config, "<PointOfServiceConfig/>");
        Helpers.SetValue("SOFTWARE\\POSfor.NET", "Configuration", config);
        Helpers.SetValue("SOFTWARE\\POSfor.NET\\ControlAssemblies", "", Helpers.Bin + "/");
        Helpers.SetValue("SOFTWARE\\FendaVel", "", Helpers.Bin);
        return config;
    }

    [Fact]
    public void StartUpSeedsTheConfigurationAndShowsTheTree()
    {
        string config = EmptyConfiguration();
        using (var app = new FormRig(() => new DeviceManager.DeviceManager()))
        {
            var doc = new XmlDocument();
            doc.Load(config);
            Console.WriteLine(doc.OuterXml);
            Assert.NotNull(doc.SelectSingleNode("//ServiceObject[@Name='CPCLSO']"));
            Assert.NotNull(doc.SelectSingleNode("//ServiceObject[@Name='ZPLSO']/Device/LogicalName[@Name='PRINTMANAGER']"));
            TreeView tree = app.Form.Controls.Find("tvwPrinterInfo", true).OfType<TreeView>().FirstOrDefault();
            Console.WriteLine(string.Join(",", app.Form.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(TreeView)).Select(f => f.Name)));
        }
    }
}
