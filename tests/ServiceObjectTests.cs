/*
 * Checks the CPCL text the service object sends for each PosPrinter call, with devices opened
 * through the printer rig, which records what arrives. Ready waits for the start-up job to end
 * with PRINT, pauses, and clears, so each assertion sees only the test's own commands. WaitFor
 * returns the text received by the time its marker appears. In these expectations, text lines
 * start at x 10, y 0 and move down 24 in y per line.
 */
using System;
using System.Threading;
using Microsoft.PointOfService;
using Xunit;

// The service object through PosExplorer, as a client opens it, against the printer stand-in on
// an Ethernet device.
public class ServiceObjectTests
{
    // Opens an Ethernet device, lets the start-up commands pass, and clears what arrived.
    static PosPrinter Ready(PrinterRig rig, params string[] properties)
    {
        rig.AddEthernetDevice("Receipt", properties);
        // Open with its default argument leaves the device claimed and enabled, as the next test
        // asserts.
        PosPrinter printer = rig.Open("Receipt");
        rig.WaitFor("PRINT");
        Thread.Sleep(300);
        rig.Clear();
        return printer;
    }

    [Fact]
    public void OpenClaimEnableSendsInitialisation()
    {
        using (var rig = new PrinterRig())
        {
            rig.AddEthernetDevice("Receipt");
            PosPrinter printer = rig.Open("Receipt");
            Assert.True(printer.Claimed && printer.DeviceEnabled);
            string sent = rig.WaitFor("PRINT");
            // The start-up job sets contrast, speed and no-pace before its PRINT.
            Assert.Contains("CONTRAST 0\r\nSPEED 3\r\nNO-PACE", sent);
            Assert.Equal(PowerState.Online, printer.PowerState);
            printer.Close();
        }
    }

    [Fact]
    public void PrintNormalTurnsEscapesIntoCpcl()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            // \x1b|bC and \x1b|cA are the UnifiedPOS bold and centre escapes. The first line
            // becomes SETBOLD 2 and a centred TEXT at x 171; the second line is at x 10, y 24.
            printer.PrintNormal(PrinterStation.Receipt, "\x1b|bC\x1b|cABold\nplain\n");
            string sent = rig.WaitFor("PRINT");
            Assert.Contains("SETBOLD 2\r\nTEXT 7 0  171 0 Bold", sent);
            Assert.Contains("TEXT 7 0  10 24 plain", sent);
        }
    }

    [Fact]
    public void PrintBarCodeSendsBarcodeCommand()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            // Centred alignment yields CENTER 400 before the B 128 command. Text below the bars
            // adds a separate T line with the data at y 50, equal to the bar height.
            printer.PrintBarCode(PrinterStation.Receipt, "12345", BarCodeSymbology.Code128, 50, 200, PosPrinter.PrinterBarCodeCenter, BarCodeTextPosition.Below);
            string sent = rig.WaitFor("PRINT");
            Assert.Contains("CENTER 400\r\nB 128 2 3 50  0 0 12345", sent);
            Assert.Contains("T 7 0 10 50 12345", sent);
        }
    }

    [Fact]
    public void PrintBitmapSendsGraphic()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            printer.PrintBitmap(PrinterStation.Receipt, Bmp.Write(16), 16, PosPrinter.PrinterBitmapLeft);
            // The expected EG line is 2 bytes wide by 16 rows, followed by 64 F hex digits: 32
            // bytes with every bit set.
            Assert.Contains("EG 2 16 10 0 " + new string('F', 64) + "\r\n", rig.WaitFor("PRINT"));
        }
    }

    [Fact]
    public void TransactionPrintSendsOneJob()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
            printer.PrintNormal(PrinterStation.Receipt, "first\n");
            printer.PrintBarCode(PrinterStation.Receipt, "999", BarCodeSymbology.Code39, 40, 200, PosPrinter.PrinterBarCodeLeft, BarCodeTextPosition.None);
            printer.PrintNormal(PrinterStation.Receipt, "second\n");
            // Nothing is sent during a transaction; the 500 ms pause checks that no partial output
            // arrives before it ends.
            Thread.Sleep(500);
            Assert.Equal("", rig.Received);
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
            string sent = rig.WaitFor("PRINT");
            // Positions accumulate across the whole transaction: first at y 0, the barcode at y
            // 24, and second at y 72.
            Assert.Matches("TEXT 7 0  10 0 first(.|\r|\n)*B 39 2 3 40  10 24 999(.|\r|\n)*TEXT 7 0  10 72 second", sent);
            // Splitting on PRINT lines and requiring exactly one segment with first shows the
            // content was sent as a single job, not repeated.
            Assert.Single(sent.Split(new[] { "PRINT\r\n" }, StringSplitOptions.None), s => s.Contains("first"));
        }
    }

    [Fact]
    public void PageModePrintUsesThePrintArea()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            // Area x 100 plus width 250 gives page width PW 350, and content starts at the area's
            // corner, x 100, y 20.
            printer.PageModePrintArea = new System.Drawing.Rectangle(100, 20, 250, 160);
            printer.PageModePrint(PageModePrintControl.PageMode);
            printer.PrintNormal(PrinterStation.Receipt, "in page\n");
            printer.PrintBarCode(PrinterStation.Receipt, "PM1", BarCodeSymbology.Code128, 50, 200, PosPrinter.PrinterBarCodeLeft, BarCodeTextPosition.None);
            // PrintSave prints the page and keeps its content, so ending page mode after Clear
            // sends PM1 again.
            printer.PageModePrint(PageModePrintControl.PrintSave);
            string sent = rig.WaitFor("PRINT");
            Assert.Contains("JOURNAL\r\nPW 350", sent);
            Assert.Contains("TEXT 7 0  100 20 in", sent);
            Assert.Matches("B 128 2 3 \\d+  100 \\d+ PM1", sent);
            rig.Clear();
            printer.PageModePrint(PageModePrintControl.Normal);
            Assert.Contains("PM1", rig.WaitFor("PM1"));
        }
    }

    [Fact]
    public void RotatePrintTurnsText()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            // Rotation applies to lines printed while it is set: Left90 yields TEXT90 and
            // Rotate180 yields TEXT180.
            printer.RotatePrint(PrinterStation.Receipt, PrintRotation.Left90);
            printer.PrintNormal(PrinterStation.Receipt, "rotated\n");
            printer.RotatePrint(PrinterStation.Receipt, PrintRotation.Normal);
            Assert.Contains("TEXT90 7 0  10 990 rotated", rig.WaitFor("PRINT"));
            rig.Clear();
            printer.RotatePrint(PrinterStation.Receipt, PrintRotation.Rotate180);
            printer.PrintNormal(PrinterStation.Receipt, "upside\n");
            Assert.Contains("TEXT180 ", rig.WaitFor("upside"));
        }
    }

    [Fact]
    public void CutPaperAndMarkFeedEndTheLabel()
    {
        using (var rig = new PrinterRig())
        {
            // The catalogue's trackingmode for the named model makes the service object hold
            // printed text until the label is ended.
            PosPrinter printer = Ready(rig, "trackingmode", Helpers.CatalogueValue("LP 2844-Z", "trackingmode"));
            printer.PrintNormal(PrinterStation.Receipt, "label line\n");
            Thread.Sleep(500);
            Assert.DoesNotContain("label", rig.Received);
            // CutPaper ends the label. The job turns on gap sensing, places the text as TEXT at x
            // 82, y 20, and closes with FORM then PRINT.
            printer.CutPaper(100);
            string sent = rig.WaitFor("PRINT");
            Assert.Contains("GAP-SENSE", sent);
            Assert.Matches("TEXT 7 0  82 20 line(.|\r|\n)*FORM\r\nPRINT", sent);
            rig.Clear();
            // MarkFeed ends the next label the same way, and the first label's text is not sent
            // again.
            printer.PrintNormal(PrinterStation.Receipt, "second label\n");
            printer.MarkFeed(PrinterMarkFeeds.ToNextTopOfForm);
            sent = rig.WaitFor("PRINT");
            Assert.Contains("label", sent);
            Assert.DoesNotContain("line", sent);
        }
    }

    [Fact]
    public void EachMarkFeedOfATransactionFeedsOnce()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
            printer.MarkFeed(PrinterMarkFeeds.ToNextTopOfForm);
            printer.MarkFeed(PrinterMarkFeeds.ToNextTopOfForm);
            printer.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
            rig.WaitFor("PRINT");
            Thread.Sleep(500);
            // Splitting on FORM lines and subtracting one counts occurrences: two MarkFeeds in one
            // transaction must give exactly two.
            Assert.Equal(2, rig.Received.Split(new[] { "FORM\r\n" }, StringSplitOptions.None).Length - 1);
        }
    }

    [Fact]
    public void CutPaperOnContinuousMediaDoesNotPrintAgain()
    {
        using (var rig = new PrinterRig())
        {
            // With the default tracking mode output is sent at once, and CutPaper must not resend
            // the printed line.
            PosPrinter printer = Ready(rig);
            printer.PrintNormal(PrinterStation.Receipt, "cutline\n");
            rig.WaitFor("PRINT");
            Thread.Sleep(300);
            rig.Clear();
            printer.CutPaper(100);
            Thread.Sleep(500);
            Assert.DoesNotContain("cutline", rig.Received);
        }
    }

    [Fact]
    public void DirectIOPassesDataAndRaisesEvent()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            DirectIOEventArgs raised = null;
            printer.DirectIOEvent += (s, e) => raised = e;
            // The data value 7 comes back both in the result and in the raised DirectIOEvent. The
            // command text's \n line ends are sent as \r\n.
            DirectIOData result = printer.DirectIO(0, 7, "! 0 200 200 10 1\nPRINT\n");
            Assert.Equal(7, result.Data);
            Assert.Equal(7, raised.Data);
            Assert.Contains("! 0 200 200 10 1\r\nPRINT", rig.WaitFor("PRINT"));
        }
    }

    [Fact]
    public void CheckHealthReadsPrinterStatus()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            Assert.Equal("Success", printer.CheckHealth(HealthCheckLevel.Internal));
            // After the rig reports cover-open, CheckHealth throws with ErrorCode Offline, and
            // CheckHealthText reads Offline.
            rig.SetStatus("cover-open");
            var e = Assert.Throws<PosControlException>(() => printer.CheckHealth(HealthCheckLevel.Internal));
            Assert.Equal(ErrorCode.Offline, e.ErrorCode);
            Assert.Equal("Offline", printer.CheckHealthText);
        }
    }

    [Fact]
    public void PaperOutReachesStatusUpdateEvent()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            var status = new System.Collections.Concurrent.BlockingCollection<int>();
            // The handler may run on another thread, so a BlockingCollection hands the status to
            // the test with a 10 second wait.
            printer.StatusUpdateEvent += (s, e) => status.Add(e.Status);
            rig.SetStatus("paper-out");
            int received;
            Assert.True(status.TryTake(out received, 10000));
            // Paper-out arrives as StatusReceiptEmpty, and RecEmpty turns true.
            Assert.Equal(PosPrinter.StatusReceiptEmpty, received);
            Assert.True(printer.RecEmpty);
        }
    }

    [Fact]
    public void ValidateDataAcceptsSupportedEscapesOnly()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            printer.ValidateData(PrinterStation.Receipt, "\x1b|bCBold\x1b|cAcentred\n");
            // Only the escapes the service object supports pass; this one fails with ErrorCode
            // Failure.
            var e = Assert.Throws<PosControlException>(() => printer.ValidateData(PrinterStation.Receipt, "\x1b|tpCsuper"));
            Assert.Equal(ErrorCode.Failure, e.ErrorCode);
        }
    }

    [Fact]
    public void MapModeScalesLengthsButNotCharacterCounts()
    {
        using (var rig = new PrinterRig())
        {
            PosPrinter printer = Ready(rig);
            int chars = printer.RecLineChars, width = printer.RecLineWidth;
            string list = string.Join(",", printer.RecLineCharsList);
            // Under English mapping, RecLineWidth becomes 5 times its earlier value, while the
            // character count and the chars list stay as read before.
            printer.MapMode = MapMode.English;
            Assert.Equal(chars, printer.RecLineChars);
            Assert.Equal(list, string.Join(",", printer.RecLineCharsList));
            Assert.Equal(width * 5, printer.RecLineWidth);
        }
    }

    [Fact]
    public void PrintBeforeClaimFails()
    {
        using (var rig = new PrinterRig())
        {
            rig.AddEthernetDevice("Receipt");
            PosPrinter printer = rig.Open("Receipt", false);
            var e = Assert.Throws<PosControlException>(() => printer.PrintNormal(PrinterStation.Receipt, "x"));
            Assert.Equal(ErrorCode.NotClaimed, e.ErrorCode);
            // Before Claim a print fails with NotClaimed. PosExplorer returns null for a logical
            // name with no configured device.
            Assert.Null(new PosExplorer().GetDevice(DeviceType.PosPrinter, "NoSuchPrinter"));
        }
    }
}
