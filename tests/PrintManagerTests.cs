/*
 * Runs the service object in print-manager mode against a separate PrintManager.exe process. The
 * PrintManager class starts it on a free port, and the tests read its console output to see each
 * job. Connect sets the extra properties through reflection before claiming and enabling. Jobs are
 * then expected at the print manager, not the printer rig; with no server listening, the print
 * call shows a message box instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.PointOfService;
using Xunit;

// The service object's print-manager mode, with the properties set the way the test program sets
// them, against the print manager stand-in.
public class PrintManagerTests
{
    internal sealed class PrintManager : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();
        /// <summary>
        /// The port is picked when the field initialises, before the constructor starts the process
        /// with it.
        /// </summary>
        public readonly int Port = PrinterRig.FreePort();

        public PrintManager()
        {
            // Standard output is redirected with UseShellExecute false, which BeginOutputReadLine
            // requires.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Helpers.Bin, "PrintManager.exe") + "\" " + Port)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Output lines arrive on another thread, so the builder is guarded by a lock shared
            // with WaitFor.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            // The constructor returns only once the process has printed listening, or after
            // WaitFor's timeout.
            WaitFor("listening");
        }

        public string WaitFor(string text)
        {
            // Polls every 50 ms up to 200 times, about 10 seconds. It always returns everything
            // received so far, even on timeout, and leaves the caller's assertion to fail.
            for (int i = 0; i < 200; i++)
            {
                lock (output) if (output.ToString().Contains(text)) return output.ToString();
                Thread.Sleep(50);
            }
            lock (output) return output.ToString();
        }

        /// <summary>
        /// Kill throws InvalidOperationException if the process has already exited; that case is
        /// ignored.
        /// </summary>
        public void Dispose() { try { process.Kill(); } catch (InvalidOperationException) { } }
    }

    // A device of the print manager, opened and set up as RALREVEXTest's Connect Server does.
    static PosPrinter Connect(PrinterRig rig, int port)
    {
        rig.AddEthernetDevice("REMOTE");
        // Passing false leaves the device opened but neither claimed nor enabled, so the
        // properties below can be set first.
        PosPrinter printer = rig.Open("REMOTE", false);
        // These properties are not on PosPrinter, so they are set by reflection on the runtime
        // type, all before Claim and DeviceEnabled.
        printer.GetType().GetProperty("AsyncMode").SetValue(printer, true, null);
        printer.GetType().GetProperty("RemotePortNo").SetValue(printer, port.ToString(), null);
        printer.GetType().GetProperty("RemoteServerName").SetValue(printer, "127.0.0.1", null);
        printer.GetType().GetProperty("PMEnabled").SetValue(printer, true, null);
        printer.GetType().GetProperty("PrnLogicalName").SetValue(printer, "REMOTE", null);
        printer.Claim(1000);
        printer.DeviceEnabled = true;
        return printer;
    }

    [Fact]
    public void TransactionPrintReachesPrintManagerAsOneJob()
    {
        using (var rig = new PrinterRig())
        using (var pm = new PrintManager())
        {
            PosPrinter printer = Connect(rig, pm.Port);
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
            printer.PrintNormal(PrinterStation.Receipt, "first line\n");
            printer.PrintBarCode(PrinterStation.Receipt, "12345", BarCodeSymbology.Code128, 50, 200, PosPrinter.PrinterBarCodeLeft, BarCodeTextPosition.None);
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
            string job = pm.WaitFor("</NewDataSet>");
            // The print manager logs a job named TRAN plus a number, the logical name and the
            // sender. The dataset follows, with one OprnName entry per operation in call order.
            Assert.Matches("TransactionPrintImpl job TRAN\\d+ for REMOTE from .*\n<NewDataSet>", job);
            Assert.Matches("<OprnName>NORMAL</OprnName>(.|\n)*first line(.|\n)*<OprnName>BARCODE</OprnName>(.|\n)*12345", job);
            // Nothing of the transaction reaches the printer rig directly.
            Assert.DoesNotContain("first line", rig.Received);
        }
    }

    [Fact]
    public void PageModePrintReachesPrintManager()
    {
        using (var rig = new PrinterRig())
        using (var pm = new PrintManager())
        {
            PosPrinter printer = Connect(rig, pm.Port);
            printer.PageModePrintArea = new System.Drawing.Rectangle(0, 0, 300, 200);
            printer.PageModePrint(PageModePrintControl.PageMode);
            printer.PrintNormal(PrinterStation.Receipt, "in page\n");
            printer.PrintNormal(PrinterStation.Receipt, "second\n");
            printer.PageModePrint(PageModePrintControl.Normal);
            string job = pm.WaitFor("</NewDataSet>");
            Assert.Matches("PageModePrintImpl job PAGE\\d+ for REMOTE", job);
            Assert.Matches("in page(.|\n)*second", job);
        }
    }

    [Fact]
    public void AvalibleCPCLPrintersListsConfiguredDevices()
    {
        using (var rig = new PrinterRig())
        using (var pm = new PrintManager())
        {
            rig.AddDevice("Label", "ZPLSO");
            rig.AddDevice("Second");
            PosPrinter printer = Connect(rig, pm.Port);
            // Each list joins names, each followed by a tilde. The CPCL list holds Second and
            // REMOTE, and the ZPL list holds only Label, the device added with ZPLSO.
            Assert.Equal("Second~REMOTE~", printer.GetType().GetProperty("AvalibleCPCLPrinters").GetValue(printer, null));
            Assert.Equal("Label~", printer.GetType().GetProperty("AvalibleZPLPrinters").GetValue(printer, null));
        }
    }

    [Fact]
    public void WithoutPrintManagerThePrintCallShowsItsError()
    {
        using (var rig = new PrinterRig())
        {
            // FreePort gives a port no one listens on, so ending the transaction cannot reach a
            // server.
            PosPrinter printer = Connect(rig, PrinterRig.FreePort());
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
            printer.PrintNormal(PrinterStation.Receipt, "local\n");
            // The call blocks on a message box, so it runs on its own STA thread while
            // CloseMessageBox reads and dismisses the box.
            Helpers.StartSta(() => printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal));
            Assert.Contains("Unable to locate Remote Server", Helpers.CloseMessageBox());
        }
    }
}
