/*
 * Tests the device manager's window by driving its controls and handlers through a FormRig, then
 * reading back what it saved: the POS configuration XML on disk, the font file and the OPOS
 * registry key of each device. Manager gives each test its own folder, configuration, font file
 * and registry values before the window is built. It runs handlers on the UI thread, while the
 * test thread answers the message boxes they raise. Environment variables (WINAPI_PORTS,
 * WINAPI_USB, WINAPI_DEVICES, GALLATIA_SEARCH_*) supply the ports, USB devices and network search
 * answers the window sees, and PrinterRig supplies a printer where a test prints.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Xunit;

// The device manager's window as the program builds it, on a POS configuration, install folder
// and fonts of the test's own.
public class DeviceManagerTests
{
    /// <summary>
    /// Prefix of each device's OPOS key under HKLM; the device's logical name is appended to it.
    /// </summary>
    const string Opos = "SOFTWARE\\OLEforRetail\\ServiceOPOS\\PosPrinter\\";

    /// <summary>
    /// Owns one device manager window and the files it works on; Dispose closes the window and the
    /// rig.
    /// </summary>
    sealed class Manager : IDisposable
    {
        public readonly FormRig Rig;
        public readonly string Configuration;
        public readonly string Fonts;

        /// <summary>
        /// Every registry value and environment variable is set before FormRig builds the window,
        /// so whatever the window reads as it starts finds this test's files. The start-up test
        /// expects the window to seed the empty configuration with the ZPLSO and CPCLSO entries.
        /// </summary>
        public Manager()
        {
            string dir = Helpers.NewFolder();
            Configuration = Path.Combine(dir, "Configuration.xml");
            File.WriteAllText(Configuration, "<PointOfServiceConfig/>");
            // The font file is copied so the font tests change a private copy, not the one in
            // Helpers.Bin.
            File.Copy(Path.Combine(Helpers.Bin, "Font.xml"), Path.Combine(dir, "Font.xml"));
            Fonts = Path.Combine(dir, "Font.xml");
            Helpers.SetValue("SOFTWARE\\POSfor.NET", "Configuration", Configuration);
            // The control assemblies folder is written with a trailing '/', the same form the USB
            // test uses when it repoints the value.
            Helpers.SetValue("SOFTWARE\\POSfor.NET\\ControlAssemblies", "", dir + "/");
            Helpers.SetValue("SOFTWARE\\FendaVel", "", Helpers.Bin);
            Environment.SetEnvironmentVariable("WINAPI_PORTS", "COM1,COM3,LPT1");
            Rig = new FormRig(() => new DeviceManager.DeviceManager());
        }

        /// <summary>
        /// Loads the file from disk on each call, so assertions see what was last saved rather than
        /// a cached document.
        /// </summary>
        public XmlDocument Config(string file = null)
        {
            var doc = new XmlDocument();
            doc.Load(file ?? Configuration);
            return doc;
        }

        /// <summary>
        /// Returns null when the device or property is absent, which the rename test relies on to
        /// show the old name is gone.
        /// </summary>
        public string Property(string device, string name)
        {
            XmlNode node = Config().SelectSingleNode("//Device[LogicalName/@Name='" + device + "']/Property[@Name='" + name + "']/@Value");
            return node == null ? null : node.Value;
        }

        /// <summary>
        /// Calls a non-public event handler by name with a null sender and EventArgs.Empty by
        /// default. It must run on the UI thread, so callers wrap it in Rig.Ui or BeginInvoke.
        /// </summary>
        public void Invoke(string method, EventArgs args = null)
        {
            Rig.Form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Rig.Form, new object[] { null, args ?? EventArgs.Empty });
        }

        // Selects the tree node of that name, as a click on it does.
        public void SelectNode(string text, string treeView = "tvListDevice")
        {
            // Searches every level of the tree; First throws if no node has that text.
            Rig.Ui(() =>
            {
                var tree = Rig.Get<TreeView>(treeView);
                tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == text);
            });
        }

        static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth-first with each node before its children. A root "Zebra OPOS
            // Printer" holding "ZPL" and "CPCL" gives exactly the order asserted at start-up.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        public string[] Tree()
        {
            return Rig.Ui(() => Nodes(Rig.Get<TreeView>("tvListDevice").Nodes).Select(n => n.Text).ToArray());
        }

        // The Add menu under a language node, then the general tab's fields.
        public void StartAdd(string language, string name, string model)
        {
            // The language node is selected first so that the Add menu works under that language;
            // the model is chosen before the name is typed.
            SelectNode(language);
            Rig.Ui(() => Invoke("mnuAdd_Click"));
            Rig.Select("cmbDeviceName", model);
            Rig.SetText("txtLogicalName", name);
        }

        // The device's port, an IP address and port number.
        public void OnIpPort(string port)
        {
            Rig.Select("cmbPortType", "IP/WiFi");
            // The address combo is set by text, not by item, because it holds no items until an IP
            // search fills it.
            Rig.SetText("cmbIPAddress", "127.0.0.1");
            Rig.SetText("txtPortNumber", port);
        }

        // The status line under the form.
        public string Status()
        {
            return Rig.Ui(() => Rig.Get<Label>("lblErrorMsg").Text);
        }

        // Shows a tab, as a click on it does.
        public void Tab(int index)
        {
            Rig.Ui(() => Rig.Get<TabControl>("tabctrlMain").SelectedIndex = index);
        }

        // Apply is enabled once the three tabs have been seen.
        public void SeeTabs()
        {
            // Tabs 1 and 2 are shown before returning to tab 0, so the general tab is current
            // again when Apply is pressed.
            foreach (int tab in new[] { 1, 2, 0 }) Tab(tab);
        }

        // Apply, answering its question Yes; returns the status line.
        public string Apply()
        {
            return Answer(() => Rig.Get<Button>("btnApply").PerformClick(), "Are you sure");
        }

        // Runs an action that asks a question, answers Yes and returns the status line.
        public string Answer(Action action, string question)
        {
            // BeginInvoke queues the action on the UI thread and returns at once, leaving the test
            // thread free to answer the modal box the action opens; a direct call would block on
            // that box.
            IAsyncResult done = Rig.Form.BeginInvoke(action);
            Assert.Contains(question, Helpers.CloseMessageBox(30, "Yes"));
            // If the action has not ended after 30 s, any box still open is closed and its text is
            // put into the TimeoutException message.
            if (!done.AsyncWaitHandle.WaitOne(30000)) throw new TimeoutException("it did not end: " + Helpers.CloseMessageBox(1));
            return Status();
        }

        // A toolbar button, as a click on it.
        public void Toolbar(string button)
        {
            // The button is looked up on the UI thread; its text is trimmed because the label may
            // carry padding. The click handler is posted, not awaited, because Font and About open
            // windows.
            ToolBarButton b = Rig.Ui(() => Rig.Get<ToolBar>("tbPOSPrinter").Buttons.Cast<ToolBarButton>().First(x => x.Text.Trim() == button));
            Rig.Form.BeginInvoke(new Action(() => Invoke("tbPOSPrinter_ButtonClick", new ToolBarButtonClickEventArgs(b))));
        }

        public void Dispose()
        {
            // Closing is posted, and a Yes is given to the box closing raises, before the rig is
            // disposed.
            Rig.Form.BeginInvoke(new Action(Rig.Form.Close));
            Helpers.CloseMessageBox(30, "Yes");
            Rig.Dispose();
        }
    }

    // The device's OPOS key as another program reads it (the registry is written out a moment later).
    static string OposKey(string device)
    {
        // Polls up to 100 times, sleeping 100 ms after each miss, about 10 s in all. It returns
        // null only after that wait, so every absence check costs the full wait.
        for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Opos + device))
                if (k != null && k.GetValue("") != null) return (string)k.GetValue("");
        return null;
    }

    [Fact]
    public void StartUpSeedsTheConfigurationAndShowsTheTree()
    {
        using (var m = new Manager())
        {
            XmlDocument doc = m.Config();
            // The seeded configuration must hold the PRINTMANAGER device under ZPLSO with
            // Continuous tracking, and a CPCLSO entry.
            Assert.NotNull(doc.SelectSingleNode("//ServiceObject[@Name='ZPLSO']/Device/LogicalName[@Name='PRINTMANAGER']"));
            Assert.NotNull(doc.SelectSingleNode("//ServiceObject[@Name='CPCLSO']"));
            Assert.Equal("Continuous", m.Property("PRINTMANAGER", "trackingmode"));
            Assert.Equal(new[] { "Zebra OPOS Printer", "ZPL", "CPCL" }, m.Tree());
        }
    }

    [Fact]
    public void AddsADeviceOnAnIpPort()
    {
        using (var m = new Manager())
        {
            m.StartAdd("CPCL", "Receipt1", "RW220");
            m.OnIpPort("6101");
            // Apply must write the IP interface, address and port into the configuration and the
            // bridge ProgID into the OPOS key.
            Assert.Contains("added", m.Apply());
            Assert.Equal("ETHERNET", m.Property("Receipt1", "interface"));
            Assert.Equal("127.0.0.1", m.Property("Receipt1", "PortName"));
            Assert.Equal("6101", m.Property("Receipt1", "portNumber"));
            Assert.Equal("MelraLin.OPOSPOSPrinter", OposKey("Receipt1"));
            Assert.Contains("Receipt1", m.Tree());

            // The toolbar's Add shows the kiosk KR403 first; RW220 chosen next gets its own operation.
            m.Toolbar("Add");
            // The second device is added from the toolbar, with no language node selected first,
            // and must end with the same operation mode as the first.
            m.Rig.Select("cmbDeviceName", "RW220");
            m.Rig.SetText("txtLogicalName", "Receipt2");
            m.OnIpPort("6102");
            m.SeeTabs();
            Assert.Contains("added", m.Apply());
            Assert.Equal(m.Property("Receipt1", "operationmode"), m.Property("Receipt2", "operationmode"));
        }
    }

    [Fact]
    public void AddsADeviceOnASerialPort()
    {
        using (var m = new Manager())
        {
            m.StartAdd("CPCL", "Serial1", "RW220");
            // The serial choices come from WINAPI_PORTS, set in Manager, so COM3 is offered.
            m.Rig.Select("cmbPortType", "Serial");
            m.Rig.Select("cmbPortName", "COM3");
            m.Rig.Select("cmbParity", "Even");
            Assert.Contains("added", m.Apply());
            Assert.Equal("SERIAL", m.Property("Serial1", "interface"));
            Assert.Equal("COM3", m.Property("Serial1", "PortName"));
            Assert.Equal("Even", m.Property("Serial1", "Parity"));
            Assert.Equal("MelraLin.OPOSPOSPrinter", OposKey("Serial1"));

            // An update without a rename keeps the device's OPOS key.
            m.SelectNode("Serial1");
            m.Rig.Select("cmbParity", "Odd");
            // The second Apply under the same name is an update, and the key is expected to keep
            // its ProgID.
            Assert.Contains("update", m.Apply());
            Assert.Equal("Odd", m.Property("Serial1", "Parity"));
            Assert.Equal("MelraLin.OPOSPOSPrinter", OposKey("Serial1"));
        }
    }

    [Fact]
    public void AddsADeviceOnAParallelPort()
    {
        using (var m = new Manager())
        {
            m.StartAdd("ZPL", "Label1", "LP 2844-Z");
            m.Rig.Select("cmbPortType", "Parallel");
            m.Rig.Select("cmbParallelPortName", "LPT1");
            Assert.Contains("added", m.Apply());
            Assert.Equal("PARALLEL", m.Property("Label1", "interface"));
            // A parallel port is stored with a trailing colon, both as the PortName property and
            // as the device's HardwarePath.
            Assert.Equal("LPT1:", m.Property("Label1", "PortName"));
            Assert.NotNull(m.Config().SelectSingleNode("//ServiceObject[@Name='ZPLSO']/Device[@HardwarePath='LPT1:']/LogicalName[@Name='Label1']"));
            Assert.Equal("MelraLin.OPOSPOSPrinter", OposKey("Label1"));
            // Add chose the first model, the kiosk KR403, before LP 2844-Z: its lists are not kept.
            Assert.Equal(Helpers.CatalogueValue("LP 2844-Z", "operationmode"), m.Property("Label1", "operationmode"));
            Assert.Equal(Helpers.CatalogueValue("LP 2844-Z", "trackingmode"), m.Property("Label1", "trackingmode"));
            m.SelectNode("Label1");
            // Selecting the saved device must raise no message box: CloseMessageBox throws
            // TimeoutException when none appears within 3 s.
            Assert.Throws<TimeoutException>(() => Helpers.CloseMessageBox(3));
        }
    }

    [Fact]
    public void ModifiesAndDeletesADevice()
    {
        using (var m = new Manager())
        {
            m.StartAdd("CPCL", "Old1", "RW220");
            m.OnIpPort("6101");
            m.Apply();
            Assert.Equal("MelraLin.OPOSPOSPrinter", OposKey("Old1"));

            m.SelectNode("Old1");
            m.Rig.SetText("txtLogicalName", "New1");
            m.Rig.SetText("txtPortNumber", "6102");
            // Apply is posted rather than run through Answer, because after the Yes a second box,
            // the error, must also be closed before waiting.
            IAsyncResult update = m.Rig.Form.BeginInvoke(new Action(() => m.Rig.Get<Button>("btnApply").PerformClick()));
            Assert.Contains("update 'Old1'", Helpers.CloseMessageBox(30, "Yes"));
            // Mono's tree raises AfterSelect for the node under the old name that the rename
            // selects and that is not in the tree (Windows Forms only stores it): that reload ends
            // in an error box after the save. What was saved is checked below.
            Helpers.CloseMessageBox(30);
            Assert.True(update.AsyncWaitHandle.WaitOne(30000));
            Assert.Null(m.Property("Old1", "portNumber"));
            Assert.Equal("6102", m.Property("New1", "portNumber"));
            Assert.Equal("MelraLin.OPOSPOSPrinter", OposKey("New1"));
            // Read once, with no polling, because OposKey("New1") has already waited for the
            // rename's registry write.
            Assert.Null(Registry.LocalMachine.OpenSubKey(Opos + "Old1"));

            m.SelectNode("New1");
            m.Answer(() => m.Invoke("mnuDelete_Click"), "delete 'New1'");
            Assert.Null(m.Config().SelectSingleNode("//LogicalName[@Name='New1']"));
            Assert.DoesNotContain("New1", m.Tree());
            Assert.Null(OposKey("New1"));
        }
    }

    [Fact]
    public void UnreadableNumbersAreNamed()
    {
        using (var m = new Manager())
        {
            m.StartAdd("CPCL", "Bad1", "RW220");
            m.OnIpPort("6101");
            m.Rig.SetText("cmbIPAddress", "127.0.x.1");
            // Click rather than Apply, because validation fails before any confirmation is asked.
            m.Rig.Click("btnApply");
            Assert.Equal("Invalid IP Address", m.Status());
            m.Rig.SetText("cmbIPAddress", "127.0.0.1");
            // A lone '.' in the width is the unreadable number; the address is corrected first so
            // the check reaches the width.
            m.Rig.SetText("txtPageWidth", ".");
            m.SeeTabs();
            m.Rig.Click("btnApply");
            Assert.Equal("Invalid Label Width", m.Status());
        }
    }

    [Fact]
    public void MediaModeChangeWithNoLengthKeepsTheOtherFields()
    {
        using (var m = new Manager())
        {
            m.StartAdd("CPCL", "Label2", "RW220");
            m.Rig.Select("cmbMode", "Non Continuous");
            m.Rig.SetText("txtLabelLength", "");
            m.Rig.SetText("txtLabelHomeTop", "");
            m.Rig.SetText("txtPageWidth", "5");
            // Changing the mode to index 2 is posted so the test can confirm that no box appears
            // within 3 s while the width of 5 is still kept.
            IAsyncResult change = m.Rig.Form.BeginInvoke(new Action(() => m.Rig.Get<ComboBox>("cmbMode").SelectedIndex = 2));
            Assert.Throws<TimeoutException>(() => Helpers.CloseMessageBox(3));
            Assert.True(change.AsyncWaitHandle.WaitOne(30000));
            Assert.Equal("5", m.Rig.Ui(() => m.Rig.Get<TextBox>("txtPageWidth").Text));
            Assert.Contains("Tear Off", m.Rig.Ui(() => m.Rig.Get<ComboBox>("cmbOperationMode").Items.Cast<object>().Select(i => i.ToString()).ToArray()));
        }
    }

    [Fact]
    public void PortListsCountEachKindOnce()
    {
        // Set again here because this test builds no Manager. COM1 and COM3 give two serial ports
        // and LPT1 one parallel port.
        Environment.SetEnvironmentVariable("WINAPI_PORTS", "COM1,COM3,LPT1");
        var ports = new DeviceManager.PortEnumerator();
        Assert.Equal(2, ports.GetNoOfSerialPort());
        Assert.Equal(1, ports.GetNoOfParallalPort());
        // Calling GetAvailablePorts twice must not grow the lists: the serial array still holds
        // only 1 and 3, the numbers taken from COM1 and COM3.
        Assert.Equal(0, ports.GetAvailablePorts(string.Empty));
        Assert.Equal(0, ports.GetAvailablePorts(string.Empty));
        Assert.Equal(new[] { 1, 3 }, ports.serialPortArray.Take(ports.spCount));
        Assert.Equal(1, ports.noParallelPorts);
    }

    [Fact]
    public void CatalogueReadBeforeALoadShowsTheErrorAndReadsNothing()
    {
        string language = null;
        Exception error = null;
        // Runs on its own STA thread so the box the reader shows can be closed from this thread;
        // reading before any load must show an "invalid" message, throw nothing and return an
        // empty language.
        var done = Helpers.StartSta(() =>
        {
            try { language = new DeviceManager.ReadRALREVEXPrinters().GetPrinterLanguage("RW220"); }
            catch (Exception e) { error = e; }
        });
        Assert.Contains("invalid", Helpers.CloseMessageBox());
        Assert.True(done.WaitOne(30000));
        Assert.Null(error);
        Assert.Equal("", language);
    }

    [Fact]
    public void EmptyLogicalNameIsRefused()
    {
        using (var m = new Manager())
        {
            // The file is compared byte for byte afterwards to show the refused Apply wrote
            // nothing.
            string before = File.ReadAllText(m.Configuration);
            m.StartAdd("CPCL", "", "RW220");
            m.SeeTabs();
            m.Rig.Click("btnApply");
            Assert.Equal("Enter Logical Device Name", m.Status());
            Assert.Equal(before, File.ReadAllText(m.Configuration));
        }
    }

    [Fact]
    public void KioskModelShowsItsTabAndSavesItsSettings()
    {
        using (var m = new Manager())
        {
            // A new device starts without the kiosk tab; choosing the kiosk model shows it.
            m.StartAdd("ZPL", "Kiosk1", "LP 2844-Z");
            m.Rig.Select("cmbDeviceName", "KR403");
            // Choosing KR403 must add the kiosk tab, making four tabs in all.
            Assert.Equal(4, m.Rig.Ui(() => m.Rig.Get<TabControl>("tabctrlMain").TabPages.Count));
            m.OnIpPort("6101");
            m.Rig.SetText("txtCutMargin", "5");
            m.Rig.SetText("txtPresenterLoopLength", "300");
            m.Rig.SetText("txtLabelLength", "600");
            m.SeeTabs();
            Assert.Contains("added", m.Apply());
            Assert.Equal("Kiosk", m.Property("Kiosk1", "operationmode"));
            Assert.Equal("5", m.Property("Kiosk1", "cutmargin"));
            Assert.Equal("300", m.Property("Kiosk1", "presentloop"));
            // With a loop length of 300 and a label length of 600, the saved presentlength is
            // expected to be 50.
            Assert.Equal("50", m.Property("Kiosk1", "presentlength"));
        }
    }

    [Fact]
    public void AddsUpdatesAndDeletesAFont()
    {
        using (var m = new Manager())
        {
            m.Toolbar("Font");
            // The Font toolbar click is posted, so the font tree is polled, for up to about 10 s,
            // until it has nodes.
            for (int i = 0; i < 100 && m.Rig.Ui(() => m.Rig.Get<TreeView>("tvwFontInfo").Nodes.Count) == 0; i++) System.Threading.Thread.Sleep(100);
            m.SelectNode("ZPL", "tvwFontInfo");
            m.Rig.Ui(() => m.Invoke("mnuFontAdd_Click"));
            // The test expects character set item 3 to be saved as CharacterSetNumber 103, and
            // item 4, at 812, as 104.
            m.Rig.Ui(() => m.Rig.Get<CheckedComboBox.CheckedComboBox>("chkCmbCharacterSet").SetItemChecked(3, true));
            foreach (var field in new[] { "txtFontName=Q", "txtFontHeight=20", "txtFontWidth=10", "txtLineHeight=20", "txtInterGap=0", "txtCharWidth=10" })
                m.Rig.SetText(field.Split('=')[0], field.Split('=')[1]);
            Assert.Equal("Font Information 'Q' Added", m.Answer(() => m.Rig.Get<Button>("btnSave").PerformClick(), "add Font TypeFace 'Q'"));
            // Reads the font file from disk each time; the null-conditional returns null once font
            // Q has been deleted.
            Func<string, string> font = name => m.Config(m.Fonts).SelectSingleNode("//ZPL[Font_Face='Q']/" + name)?.InnerText;
            Assert.Equal("103", font("CharacterSetNumber"));
            Assert.Equal("20", font("Font_Height"));

            m.SelectNode("Q", "tvwFontInfo");
            m.Rig.Ui(() =>
            {
                var sets = m.Rig.Get<CheckedComboBox.CheckedComboBox>("chkCmbCharacterSet");
                sets.SetItemChecked(3, false);
                sets.SetItemChecked(4, true);
            });
            m.Rig.SetText("txtFontHeight", "22");
            Assert.Contains("Updated", m.Answer(() => m.Rig.Get<Button>("btnSave").PerformClick(), "update Font TypeFace 'Q'"));
            Assert.Equal("104", font("CharacterSetNumber"));
            Assert.Equal("22", font("Font_Height"));

            m.SelectNode("Q", "tvwFontInfo");
            Assert.Contains("deleted", m.Answer(() => m.Invoke("mnuFontDelete_Click"), "delete Font TypeFace 'Q'"));
            Assert.Null(font("Font_Face"));
        }
    }

    [Fact]
    public void AboutBoxShowsTheProductName()
    {
        using (var m = new Manager())
        {
            m.Toolbar("About");
            Form about = null;
            // Waits up to about 10 s for the About window, posted by the toolbar click, to be open
            // and visible.
            for (int i = 0; i < 100 && about == null; i++, System.Threading.Thread.Sleep(100))
                about = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is DeviceManager.Help && f.Visible);
            // The label is read through the about form's own Invoke, because the form belongs to
            // the UI thread.
            Assert.Contains("DeviceManager", about.Invoke(new Func<string>(() => about.Controls.Cast<Control>().First(c => c.Name == "lblHelp").Text)).ToString());
            about.Invoke(new Action(about.Close));
        }
    }

    const string UsbPath = @"\\?\usb#vid_0a5f&pid_0050#XXQ0001#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}";

    // A USB device of the model, searched for as the program does; the search reads the model
    // catalogue beside the program, here the test runner.
    static void SearchUsb(Manager m)
    {
        // Overwrites any catalogue left by an earlier test, so the search reads the copy from
        // Helpers.Bin.
        File.Copy(Path.Combine(Helpers.Bin, "RALREVEXPrinters.xml"), Path.Combine(Application.StartupPath, "RALREVEXPrinters.xml"), true);
        m.StartAdd("CPCL", "Usb1", "RW220");
        m.Rig.Select("cmbPortType", "USB");
        m.Tab(1);
        m.Rig.Click("btnUSBSearch");
    }

    [Fact]
    public void UsbSearchListsThePrinterAndItsDevicePrints()
    {
        using (var rig = new PrinterRig())
        using (var m = new Manager())
        {
            // Each WINAPI_USB entry is a device path and a hardware id joined by '|';
            // WINAPI_DEVICES sends that path's traffic to the printer rig's TCP port.
            Environment.SetEnvironmentVariable("WINAPI_USB", UsbPath + "|USB\\VID_0A5F&PID_0050");
            Environment.SetEnvironmentVariable("WINAPI_DEVICES", UsbPath + "=127.0.0.1:" + rig.Port);
            SearchUsb(m);
            Assert.Equal(new[] { "RW220 0" }, m.Rig.Ui(() => m.Rig.Get<ListBox>("lstSelectedPrinter").Items.Cast<object>().Select(i => i.ToString()).ToArray()));
            m.Rig.Ui(() => m.Rig.Get<ListBox>("lstSelectedPrinter").SelectedIndex = 0);
            m.SeeTabs();
            Assert.Contains("added", m.Apply());
            XmlNode device = m.Config().SelectSingleNode("//Device[LogicalName/@Name='Usb1']");
            // The configuration must store the path of the chosen USB device and its hardware id,
            // not a port name.
            Assert.Equal(UsbPath, device.Attributes["HardwarePath"].Value);
            Assert.Equal("USB\\VID_0A5F&PID_0050", device.Attributes["HardwareId"].Value);

            // The control assemblies folder is repointed at Helpers.Bin before the device is
            // opened and printed to.
            Helpers.SetValue("SOFTWARE\\POSfor.NET\\ControlAssemblies", "", Helpers.Bin + "/");
            rig.Open("Usb1").PrintNormal(Microsoft.PointOfService.PrinterStation.Receipt, "overusb\n");
            Assert.Contains("overusb", rig.WaitFor("overusb"));
        }
    }

    [Fact]
    public void UpdateThatFailsToWriteKeepsTheDevice()
    {
        using (var m = new Manager())
        {
            m.StartAdd("CPCL", "Keep1", "RW220");
            m.OnIpPort("6101");
            Assert.Contains("added", m.Apply());
            string before = File.ReadAllText(m.Configuration);
            // Two printers found, none chosen, and the device stays on its IP port: the write
            // fails when it reads the chosen printer.
            Environment.SetEnvironmentVariable("WINAPI_USB", UsbPath + "|USB\\VID_0A5F&PID_0050;" + UsbPath.Replace("XXQ0001", "XXQ0002") + "|USB\\VID_0A5F&PID_0050");
            File.Copy(Path.Combine(Helpers.Bin, "RALREVEXPrinters.xml"), Path.Combine(Application.StartupPath, "RALREVEXPrinters.xml"), true);
            m.SelectNode("Keep1");
            m.Rig.Select("cmbPortType", "USB");
            m.Tab(1);
            m.Rig.Click("btnUSBSearch");
            // The port is set back to IP with a new port number, leaving the USB list searched but
            // with no printer chosen.
            m.OnIpPort("6102");
            IAsyncResult update = m.Rig.Form.BeginInvoke(new Action(() => m.Rig.Get<Button>("btnApply").PerformClick()));
            Assert.Contains("update", Helpers.CloseMessageBox(30, "Yes"));
            Helpers.CloseMessageBox(30);
            Assert.True(update.AsyncWaitHandle.WaitOne(30000));
            // The failed update must leave the configuration exactly as it was after the add.
            Assert.Equal(before, File.ReadAllText(m.Configuration));
        }
    }

    [Fact]
    public void UsbSearchWithNoPrinterSaysSo()
    {
        using (var m = new Manager())
        {
            // A null value removes the variable, so the search finds no USB device at all.
            Environment.SetEnvironmentVariable("WINAPI_USB", null);
            SearchUsb(m);
            Assert.Equal("No USB OPOS Printers connected", m.Status());

            // A device whose path holds no product id is passed over.
            Environment.SetEnvironmentVariable("WINAPI_USB", UsbPath.Replace("&pid_0050", "") + "|USB\\VID_0A5F");
            m.Rig.Click("btnUSBSearch");
            Assert.Equal("No USB OPOS Printers connected", m.Status());
        }
    }

    [Fact]
    public void IpSearchListsTheAnsweringPrinter()
    {
        using (var rig = new PrinterRig())
        using (var m = new Manager())
        {
            // Points the network search at loopback and at the port where the printer rig answers
            // discovery datagrams.
            Environment.SetEnvironmentVariable("GALLATIA_SEARCH_ADDRESS", "127.0.0.1");
            Environment.SetEnvironmentVariable("GALLATIA_SEARCH_PORT", rig.UdpPort.ToString());
            m.StartAdd("CPCL", "Net1", "RW220");
            m.Rig.Select("cmbPortType", "IP/WiFi");
            m.Tab(1);
            m.Rig.Click("btnIPSearch");
            Assert.Equal(new[] { "127.0.0.1" }, m.Rig.Ui(() => m.Rig.Get<ComboBox>("cmbIPAddress").Items.Cast<object>().Select(i => i.ToString()).ToArray()));

            // A free port has nothing answering, so the search must end with the not-found status.
            Environment.SetEnvironmentVariable("GALLATIA_SEARCH_PORT", PrinterRig.FreePort().ToString());
            m.Rig.Click("btnIPSearch");
            Assert.Equal("Zebra OPOS Printer not found", m.Status());
        }
    }
}
