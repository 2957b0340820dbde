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
            Assert.NotNull(doc.SelectSingleNode("//ServiceObject[@Name='CPCLSO']"));
            Assert.NotNull(doc.SelectSingleNode("//ServiceObject[@Name='ZPLSO']/Device/LogicalName[@Name='PRINTMANAGER']"));
            Assert.Equal(new[] { "ZPL", "CPCL" }, app.Ui(() => app.Get<TreeView>("tvListDevice").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
            // Closing asks to confirm.
            app.Form.BeginInvoke(new Action(app.Form.Close));
            Assert.Contains("Are you sure you want to exit", Helpers.CloseMessageBox(30, "Yes"));
        }
    }
}
