/*
 * Runs one print through the service object for each port type. Each time, the Windows device name
 * the service object opens is mapped to the printer rig's TCP port. PrintsOverPort registers a
 * CPCLSO device with the interface properties, opens it, and checks that it is online. It then
 * checks the escape sent at start-up and the CPCL text of a printed line.
 */
using System;
using System.Threading;
using Microsoft.PointOfService;
using Xunit;

// The service object over serial, Bluetooth, parallel and USB, through the Windows API stand-in,
// whose setting WINAPI_DEVICES maps each Windows device name to the printer stand-in.
public class PortTests
{
    /// <summary>
    /// properties are name and value pairs, in order.
    /// </summary>
    static void PrintsOverPort(string deviceName, string hardwarePath, params string[] properties)
    {
        using (var rig = new PrinterRig())
        {
            Environment.SetEnvironmentVariable("WINAPI_DEVICES", deviceName + "=127.0.0.1:" + rig.Port);
            rig.AddDevice("Port", "CPCLSO", hardwarePath, properties);
            PosPrinter printer = rig.Open("Port");
            Assert.Equal(PowerState.Online, printer.PowerState);
            // The port start-up sends ESC h, which the rig must receive before anything is
            // printed.
            Assert.Contains("\x1bh", rig.WaitFor("\x1bh"));
            printer.PrintNormal(PrinterStation.Receipt, "overtheport\n");
            Assert.Contains("TEXT 7 0  10 0 overtheport", rig.WaitFor("overtheport"));
        }
    }

    [Fact]
    public void Serial()
    {
        // The mapping is keyed by RALREVEXSerial2 while PortName is COM3, so this passes only if
        // the serial path opens that name.
        PrintsOverPort("RALREVEXSerial2", "", "interface", "SERIAL", "PortName", "COM3", "trackingmode", "Continuous");
    }

    [Fact]
    public void Bluetooth()
    {
        PrintsOverPort("COM4", "", "interface", "BLUETOOTH", "PortName", "COM4", "trackingmode", "Continuous");
    }

    [Fact]
    public void Parallel()
    {
        PrintsOverPort("LPT1", "", "interface", "PARALLEL", "PortName", "LPT1", "trackingmode", "Continuous");
    }

    [Fact]
    public void Usb()
    {
        const string path = @"\\?\usb#vid_0a5f&pid_0050#XXQ0001#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}";
        // The USB device path serves as both the mapped name and the hardware path, and no
        // PortName is given.
        PrintsOverPort(path, path, "interface", "USB", "trackingmode", "Continuous");
    }
}
