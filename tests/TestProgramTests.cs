/*
 * Drives the RALREVEXTest window through FormRig by clicking its controls by name, as a person
 * would. Each test checks what reaches the printer rig or the print manager process. Start
 * configures a CPCL device named Receipt and a ZPLSO device named Label before the window is
 * built, and Ready adds the Open, Claim and enable clicks. Clicks that open modal dialogs or
 * message boxes are queued with BeginInvoke, so the test thread stays free to answer them.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.PointOfService;
using Xunit;

// The test program (RALREVEX.exe) as it builds its window, driving the service object through
// PosExplorer against the printer stand-in.
public class TestProgramTests
{
    // The window on a configuration with one CPCL and one ZPL device.
    static FormRig Start(PrinterRig rig, params string[] properties)
    {
        // Both devices exist before the window is created, and the start-up test expects the
        // printer list to be filled by then.
        rig.AddEthernetDevice("Receipt", properties);
        rig.AddEthernetDeviceOf("ZPLSO", "Label");
        return new FormRig(() => new FendaVel.RALREVEXTest());
    }

    // Open, Claim and Printer Enabled, as a person does them; what arrived is then cleared.
    static FormRig Ready(PrinterRig rig, params string[] properties)
    {
        return Enable(Start(rig, properties), rig);
    }

    static FormRig Enable(FormRig app, PrinterRig rig)
    {
        // Clicking the enable check box sends the start-up job. Waiting for PRINT, pausing and
        // clearing keeps that job out of later assertions.
        app.Click("btnOpen");
        app.Click("btnClaim");
        app.Click("chkDeviceEnabled");
        rig.WaitFor("PRINT");
        Thread.Sleep(300);
        rig.Clear();
        return app;
    }

    /// <summary>
    /// Controls belong to the UI thread, so reads go through app.Ui.
    /// </summary>
    static string Status(FormRig app) { return app.Ui(() => app.Get<StatusBar>("sbRALREVEX").Text); }

    /// <summary>
    /// Items are copied into an array on the UI thread, so the comparison works on a snapshot.
    /// </summary>
    static object[] Printers(FormRig app) { return app.Ui(() => new System.Collections.ArrayList(app.Get<ComboBox>("cmbPrinter").Items).ToArray()); }

    static void Print(FormRig app, string data)
    {
        app.SetText("txtPrintData", data);
        app.Click("btnPrintNormal");
    }

    [Fact]
    public void StartUpListsTheCpclDevices()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Start(rig))
            Assert.Equal(new object[] { "Receipt" }, Printers(app));
    }

    [Fact]
    public void ZplDeviceIsListedAndPrints()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Start(rig))
        {
            // Choosing ZPL switches the list to Label. Data printed there still arrives as a CPCL
            // TEXT command.
            app.Select("cmbSOType", "ZPL");
            Assert.Equal(new object[] { "Label" }, Printers(app));
            Enable(app, rig);
            Print(app, "labelled");
            Assert.Contains("TEXT 7 0  10 0 labelled", rig.WaitFor("labelled"));
        }
    }

    // Connect Server: the device PRINTMANAGER, through the print manager stand-in, after the first
    // status poll is due.
    [Fact]
    public void ConnectServerSendsATransactionToThePrintManager()
    {
        using (var rig = new PrinterRig())
        using (var pm = new PrintManagerTests.PrintManager())
        {
            rig.AddPrintManager();
            using (FormRig app = Start(rig))
            {
                // The print manager check box is clicked before the server fields are filled and
                // Connect Server is pressed. The status bar then reports the connection.
                app.Click("PrnMgrEnable");
                app.SetText("ServerName", "127.0.0.1");
                app.SetText("PortNumber", pm.Port.ToString());
                app.Click("btnConnectServer");
                Assert.Equal("Print Manager Connected", Status(app));
                app.Select("cmbSOType", "ZPL");
                Assert.Contains("Label", Printers(app));
                app.Select("cmbPrinter", "Label");
                Thread.Sleep(1500);
                // The transaction check box starts the transaction and btnTransaction ends it, so
                // both lines reach the print manager in one job for Label.
                app.Click("chkTransaction");
                Print(app, "first");
                Print(app, "second");
                app.Click("btnTransaction");
                Assert.Matches("job TRAN\\d+ for Label (.|\n)*first(.|\n)*second", pm.WaitFor("</NewDataSet>"));
            }
        }
    }

    [Fact]
    public void OpenClaimAndEnable()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            Assert.Equal("Printer Enabled", Status(app));
            Assert.True(app.Get<PosPrinter>("objPOSPrinter").DeviceEnabled);
        }
    }

    [Fact]
    public void PrintNormal()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            Print(app, "hello");
            Assert.Contains("TEXT 7 0  10 0 hello", rig.WaitFor("hello"));
        }
    }

    [Fact]
    public void BarcodePrint()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            app.Select("cmbBarSymbology", "Code39");
            app.SetText("txtBarcodeData", "12345");
            app.Click("btnBarcode");
            Assert.Matches("B 39 \\d+ \\d+ \\d+ +\\d+ \\d+ 12345", rig.WaitFor("12345"));
        }
    }

    [Fact]
    public void BitmapPrint()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            string file = Bmp.Write(16);
            // The click opens a modal file dialog, so it is queued with BeginInvoke while
            // AnswerFileDialog types the path from this thread.
            app.Form.BeginInvoke(new Action(() => app.Get<Button>("btnPrintBitmap").PerformClick()));
            Helpers.AnswerFileDialog(file);
            Assert.Contains("EG 2 16 ", rig.WaitFor("EG "));
        }
    }

    [Fact]
    public void TransactionPrint()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            app.Click("chkTransaction");
            Print(app, "first");
            Print(app, "second");
            Thread.Sleep(300);
            // Nothing is sent until btnTransaction ends the transaction.
            Assert.Equal("", rig.Received);
            app.Click("btnTransaction");
            Assert.Matches("first(.|\r|\n)*second", rig.WaitFor("second"));
        }
    }

    [Fact]
    public void PageModeOnAndPrint()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            // Width 300 becomes PW 300 in the page that is sent when btnPageModeNormal ends page
            // mode.
            app.SetText("txtPgWidth", "300");
            app.SetText("txtPgHeight", "200");
            app.Click("chkPageModeOn");
            Print(app, "paged");
            app.Click("btnPageModeNormal");
            string sent = rig.WaitFor("paged");
            Assert.Contains("PW 300", sent);
            Assert.Contains("paged", sent);
        }
    }

    [Fact]
    public void RotatePrint()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            // The rotation set by btnRotatePrint applies to the print made before it is reset to
            // Normal. It gives TEXT90 at the same position as in ServiceObjectTests.
            app.Select("cmbRotation", "Left90");
            app.Click("btnRotatePrint");
            Print(app, "turned");
            app.Select("cmbRotation", "Normal");
            app.Click("btnRotatePrint");
            Assert.Contains("TEXT90 7 0  10 990 turned", rig.WaitFor("turned"));
        }
    }

    [Fact]
    public void CutReceiptAndMarkFeed()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig, "trackingmode", "Non Continuous"))
        {
            Print(app, "labelone");
            Thread.Sleep(300);
            Assert.Equal("", rig.Received);
            app.Click("btnCutReceipt");
            Assert.Matches("labelone(.|\r|\n)*FORM\r\nPRINT", rig.WaitFor("FORM"));
            rig.Clear();
            Print(app, "labeltwo");
            app.Click("btnMarkFeed");
            Assert.Matches("labeltwo(.|\r|\n)*FORM\r\nPRINT", rig.WaitFor("FORM"));
        }
    }

    [Fact]
    public void ValidateDataShowsTheServiceObjectsMessage()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            app.SetText("txtPrintData", "\x1b|99zz text");
            // ClickForMessage returns the text of the message box the click raises.
            Assert.Contains("Invalid Escape Sequence", app.ClickForMessage("btnValidateData"));
        }
    }

    [Fact]
    public void DirectIO()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            // The text box holds a literal backslash followed by n, which reaches the printer rig
            // as a CRLF line break.
            app.SetText("txtPrintData", "! 0 200 200 10 1\\nPRINT");
            app.Click("btnDirectIO");
            Assert.Contains("! 0 200 200 10 1\r\nPRINT", rig.WaitFor("PRINT"));
        }
    }

    [Fact]
    public void PrintFromFile()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            string file = Path.Combine(Helpers.NewFolder(), "lines.txt");
            File.WriteAllText(file, "from file\n");
            app.Form.BeginInvoke(new Action(() => app.Get<Button>("btnPrnNormalFile").PerformClick()));
            Helpers.AnswerFileDialog(file);
            Assert.Contains("file", rig.WaitFor("file"));
        }
    }

    [Fact]
    public void CheckHealth()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            // The item text includes a trailing space and must match the combo box entry exactly.
            app.Select("cmbCheckLevel", "Internal ");
            Assert.Contains("Check Health Text:Success", app.ClickForMessage("btnChkHealth"));
        }
    }

    [Fact]
    public void SetBitmapAndSetLogo()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            string file = Bmp.Write(16);
            app.Form.BeginInvoke(new Action(() => app.Get<Button>("btnSetBitmap").PerformClick()));
            Helpers.AnswerFileDialog(file);
            // The confirmation box appears after the file dialog closes; the pause gives it time
            // to open before CloseMessageBox.
            Thread.Sleep(1000);
            Assert.Contains("successfully assigned for bitmap Number 1", Helpers.CloseMessageBox());
            app.SetText("txtLogoData", "LOGOTEXT");
            app.Select("cmbLogoPosition", "Top");
            Assert.Contains("Top Logo Updated Successfully", app.ClickForMessage("btnSetTopLogo"));
            // \x1b|1B and \x1b|tL are the UnifiedPOS escapes for bitmap 1 and the top logo, so the
            // print carries both the stored graphic and the logo text.
            Print(app, "\x1b|1B\x1b|tL");
            string sent = rig.WaitFor("LOGOTEXT");
            Assert.Contains("EG 2 16 ", sent);
            Assert.Contains("LOGOTEXT", sent);
        }
    }

    [Fact]
    public void CharacterSet()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            app.SetText("txtCharSet", "437");
            Assert.Contains("Character Set Property Updated Successfully", app.ClickForMessage("btnSetCharSet"));
            // Reading the property on the PosPrinter object shows the value reached the service
            // object, not just the window.
            Assert.Equal(437, app.Get<PosPrinter>("objPOSPrinter").CharacterSet);
        }
    }

    // Waits for a dialog of the program's, opened by a click on its main window.
    static Form Dialog(FormRig app, string button, string type)
    {
        // Polls every 50 ms up to 200 times, about 10 seconds, for an open form of the given type
        // whose handle exists. Otherwise it throws TimeoutException with the type name.
        app.Form.BeginInvoke(new Action(() => app.Get<Button>(button).PerformClick()));
        for (int i = 0; i < 200; i++)
        {
            Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name == type && o.IsHandleCreated);
            if (f != null) return f;
            Thread.Sleep(50);
        }
        throw new TimeoutException(type);
    }

    static T Control<T>(Form form, string name)
    {
        // Reads a private instance field of the form by name. A missing field makes GetField
        // return null, so the call throws.
        return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
    }

    [Fact]
    public void PropertiesDialogUpdatesThePrinter()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            Form dialog = Dialog(app, "btnSetProp", "RALREVEXSetProperties");
            // Control values are set on the dialog's UI thread with Invoke. btnModify is then
            // queued with BeginInvoke, so the test can poll without blocking.
            dialog.Invoke(new Action(() =>
            {
                Control<TextBox>(dialog, "txtCharacterSet").Text = "850";
                Control<ComboBox>(dialog, "cmbRecCurrCartidge").SelectedItem = "Magenta";
            }));
            dialog.BeginInvoke(new Action(() => Control<Button>(dialog, "btnModify").PerformClick()));
            PosPrinter printer = app.Get<PosPrinter>("objPOSPrinter");
            // Polls for up to about 10 seconds until CharacterSet shows 850, then closes the
            // dialog and checks both properties.
            for (int i = 0; i < 200 && printer.CharacterSet != 850; i++) Thread.Sleep(50);
            dialog.Invoke(new Action(dialog.Close));
            Assert.Equal(850, printer.CharacterSet);
            Assert.Equal(PrinterColors.Magenta, printer.RecCurrentCartridge);
        }
    }

    [Fact]
    public void NotSupportedDialogShowsTheServiceObjectsError()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            Form dialog = Dialog(app, "btnNotSupported", "RALREVEXNonSupportMethods");
            // The program shows the service object's error for the insertion call in a message box
            // containing Not Applicable.
            dialog.BeginInvoke(new Action(() => Control<Button>(dialog, "btnBeginInsertion").PerformClick()));
            Assert.Contains("Not Applicable", Helpers.CloseMessageBox());
            dialog.Invoke(new Action(dialog.Close));
        }
    }

    [Fact]
    public void ReleaseAndClose()
    {
        using (var rig = new PrinterRig())
        using (FormRig app = Ready(rig))
        {
            PosPrinter printer = app.Get<PosPrinter>("objPOSPrinter");
            app.Click("btnRelease");
            // Release leaves the device unclaimed, and Close then puts the control in the Closed
            // state.
            Assert.False(printer.Claimed);
            app.Click("btnClose");
            Assert.Equal(ControlState.Closed, printer.State);
        }
    }
}
