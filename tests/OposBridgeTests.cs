using System;
using System.Collections.Concurrent;
using MelraLin;
using Xunit;

// The OPOS bridge as an OPOS control object calls it, against the printer stand-in.
public class OposBridgeTests
{
    // The control object's dispatch object: receives the events the bridge passes on.
    public class Dispatch
    {
        public readonly BlockingCollection<int> Status = new BlockingCollection<int>();
        public void SOStatusUpdate(int data) { Status.Add(data); }
        public readonly BlockingCollection<int> Completed = new BlockingCollection<int>();
        public void SOOutputComplete(int outputId) { Completed.Add(outputId); }
        public void SOError(int resultCode, int resultCodeExtended, int errorLocus, ref int errorResponse) { }
        public void SODirectIO(int eventNumber, ref int data, ref string text) { }
    }

    static OPOSPOSPrinter Opened(PrinterRig rig, Dispatch dispatch)
    {
        rig.AddEthernetDevice("Receipt");
        var so = new OPOSPOSPrinter();
        Assert.Equal(0, so.OpenService("POSPrinter", "Receipt", dispatch));
        Assert.Equal(0, so.ClaimDevice(1000));
        Assert.Equal(0, so.SetPropertyNumber(OPOSPOSPrinter.PIDX_DeviceEnabled, 1));
        rig.WaitFor("PRINT");
        System.Threading.Thread.Sleep(300);
        rig.Clear();
        return so;
    }

    [Fact]
    public void PrintNormalReachesThePrinter()
    {
        using (var rig = new PrinterRig())
        {
            OPOSPOSPrinter so = Opened(rig, new Dispatch());
            Assert.Equal(0, so.PrintNormal(2, "from opos\n"));
            Assert.Contains("TEXT 7 0  10 0 from", rig.WaitFor("opos"));
            Assert.Equal(0, so.ReleaseDevice());
            Assert.Equal(0, so.Close());
        }
    }

    [Fact]
    public void PrintBarCodeTakesOposIntegers()
    {
        using (var rig = new PrinterRig())
        {
            OPOSPOSPrinter so = Opened(rig, new Dispatch());
            // The expected output shows the centred alignment becoming CENTER with the device's
            // pagewidth of 400, as set by AddEthernetDeviceOf, and the symbology becoming 128.
            Assert.Equal(0, so.PrintBarCode(2, "12345", 110, 50, 200, -2, -13));
            Assert.Contains("CENTER 400\r\nB 128 2 3 50  0 0 12345", rig.WaitFor("12345"));
        }
    }

    [Fact]
    public void AsyncModeSetTwiceReportsEachOutputOnce()
    {
        using (var rig = new PrinterRig())
        {
            var dispatch = new Dispatch();
            OPOSPOSPrinter so = Opened(rig, dispatch);
            // AsyncMode is set twice on purpose: one print must still give exactly one
            // output-complete event.
            Assert.Equal(0, so.SetPropertyNumber(OPOSPOSPrinter.PIDXPtr_AsyncMode, 1));
            Assert.Equal(0, so.SetPropertyNumber(OPOSPOSPrinter.PIDXPtr_AsyncMode, 1));
            Assert.Equal(0, so.PrintNormal(2, "async\n"));
            int id;
            // The first take waits up to 10 s for the event; the second allows 1 s for a duplicate
            // that must not come.
            Assert.True(dispatch.Completed.TryTake(out id, 10000));
            Assert.False(dispatch.Completed.TryTake(out id, 1000));
        }
    }

    [Fact]
    public void PropertiesReadThePrinterState()
    {
        using (var rig = new PrinterRig())
        {
            OPOSPOSPrinter so = Opened(rig, new Dispatch());
            Assert.Equal(1, so.GetPropertyNumber(OPOSPOSPrinter.PIDX_Claimed));
            Assert.Equal(1, so.GetPropertyNumber(OPOSPOSPrinter.PIDX_DeviceEnabled));
            Assert.Equal("Zebra CPCL Printer", so.GetPropertyString(OPOSPOSPrinter.PIDX_DeviceDescription));
        }
    }

    [Fact]
    public void StatusChangeReachesTheDispatchObject()
    {
        using (var rig = new PrinterRig())
        {
            var dispatch = new Dispatch();
            OPOSPOSPrinter so = Opened(rig, dispatch);
            rig.SetStatus("paper-out");
            int status;
            Assert.True(dispatch.Status.TryTake(out status, 10000));
            Assert.Equal(24, status);
        }
    }

    [Fact]
    public void PrintManagerEnableSendsATransactionToThePrintManager()
    {
        using (var rig = new PrinterRig())
        using (var pm = new PrintManagerTests.PrintManager())
        {
            // AddPrintManager rewrites the configuration and drops earlier devices, so this test
            // adds no Ethernet device and never calls OpenService; PrintManagerEnable points the
            // object at the local print manager on pm.Port instead.
            rig.AddPrintManager();
            var so = new OPOSPOSPrinter();
            so.PrintManagerEnable("127.0.0.1", pm.Port.ToString(), true);
            Assert.Equal(0, so.ClaimDevice(1000));
            Assert.Equal(0, so.SetPropertyNumber(OPOSPOSPrinter.PIDX_DeviceEnabled, 1));
            System.Threading.Thread.Sleep(1500);
            Assert.Equal(0, so.TransactionPrint(2, 11));
            Assert.Equal(0, so.PrintNormal(2, "through opos\n"));
            Assert.Equal(0, so.TransactionPrint(2, 12));
            // The text printed between the two TransactionPrint calls must reach the print manager
            // inside a dataset ending in </NewDataSet>.
            Assert.Contains("through opos", pm.WaitFor("</NewDataSet>"));
            so.Close();
        }
    }

    [Fact]
    public void ExtendedErrorReturnsExtendedAndKeepsItsCode()
    {
        using (var rig = new PrinterRig())
        {
            OPOSPOSPrinter so = Opened(rig, new Dispatch());
            // The bitmap file is copied under a .png name, and SetBitmap is given that copy; it
            // must return 114, and ResultCodeExtended read afterwards must still be 207.
            string bitmap = Bmp.Write(8);
            System.IO.File.Copy(bitmap, bitmap + ".png");
            Assert.Equal(114, so.SetBitmap(1, 2, bitmap + ".png", 100, 0));
            Assert.Equal(207, so.GetPropertyNumber(OPOSPOSPrinter.PIDX_ResultCodeExtended));
        }
    }

    [Fact]
    public void CallBeforeOpenServiceReturnsError()
    {
        // On a fresh object that never had OpenService called, a print must return 111.
        Assert.Equal(111, new OPOSPOSPrinter().PrintNormal(2, "x"));
    }
}
