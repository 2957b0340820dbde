using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.PointOfService;

// The printer stand-in on a free loopback port, and a POS configuration and registry that point a
// CPCLSO device at it, as a client's machine has them.
sealed class PrinterRig : IDisposable
{
    readonly Process printer;
    readonly MemoryStream received = new MemoryStream();
    public readonly int Port;
    public readonly string Configuration;
    readonly List<PosPrinter> opened = new List<PosPrinter>();

    public readonly int UdpPort = FreePort();

    public PrinterRig(string status = null)
    {
        Port = FreePort();
        printer = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Helpers.Bin, "Printer.exe") + "\" " + Port + " " + status + " --udp " + UdpPort)
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true,
        });
        new Thread(() =>
        {
            var buffer = new byte[4096];
            int n;
            Stream s = printer.StandardOutput.BaseStream;
            while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
                lock (received) received.Write(buffer, 0, n);
        }) { IsBackground = true }.Start();
        for (int i = 0; i < 100 && !Listening(Port); i++) Thread.Sleep(100);
        Configuration = Path.Combine(Helpers.NewFolder(), "Configuration.xml");
        File.WriteAllText(Configuration, "<PointOfServiceConfig><ServiceObject Name='CPCLSO' Type='PosPrinter'/><ServiceObject Name='ZPLSO' Type='PosPrinter'/></PointOfServiceConfig>");
        Helpers.SetValue("SOFTWARE\\POSfor.NET", "Configuration", Configuration);
        Helpers.SetValue("SOFTWARE\\POSfor.NET\\ControlAssemblies", "", Helpers.Bin + "/");
    }

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static bool Listening(int port)
    {
        try { using (var c = new TcpClient("127.0.0.1", port)) return true; }
        catch (SocketException) { return false; }
    }

    // Adds a device of the service object with these properties to the configuration.
    public void AddDevice(string logicalName, string serviceObject = "CPCLSO", string hardwarePath = "", params string[] properties)
    {
        var config = new CustomInstaller.RALREVEXDeviceconfig();
        config.LoadXml(Configuration);
        config.AddDeviceObject(serviceObject, logicalName, hardwarePath);
        for (int i = 0; i + 1 < properties.Length; i += 2)
            config.WriteProperty(logicalName, properties[i], properties[i + 1]);
    }

    // An Ethernet device for this printer, with the properties the device manager writes.
    public void AddEthernetDevice(string logicalName, params string[] more)
    {
        AddEthernetDeviceOf("CPCLSO", logicalName, more);
    }

    public void AddEthernetDeviceOf(string serviceObject, string logicalName, params string[] more)
    {
        AddDevice(logicalName, serviceObject, "", new[] { "interface", "ETHERNET", "PortName", "127.0.0.1", "portNumber", Port.ToString(),
            "trackingmode", "Continuous", "pagewidth", "400", "labellength", "600", "lHomeLeft", "10", "lHomeTop", "10", "pollingInterval", "1" }.Concat(more).ToArray());
    }

    // The service objects and the virtual device PRINTMANAGER, as VelveLor's install writes them;
    // devices added before are dropped.
    public void AddPrintManager()
    {
        typeof(VelveLor.VelveLor).GetMethod("WriteintoConfigurationXML", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
            .Invoke(null, new object[] { Configuration });
    }

    // Opens the device the way a client does: PosExplorer, CreateInstance, Open, Claim, enable.
    public PosPrinter Open(string logicalName, bool claim = true)
    {
        var explorer = new PosExplorer();
        var printer = (PosPrinter)explorer.CreateInstance(explorer.GetDevice(DeviceType.PosPrinter, logicalName));
        opened.Add(printer);
        printer.Open();
        if (claim)
        {
            printer.Claim(1000);
            printer.DeviceEnabled = true;
        }
        return printer;
    }

    public string Received
    {
        get { lock (received) return Encoding.GetEncoding("iso-8859-1").GetString(received.ToArray()); }
    }

    public void Clear() { lock (received) received.SetLength(0); }

    // Waits until what arrived holds the text, and returns all that arrived.
    public string WaitFor(string text, int seconds = 10)
    {
        for (int i = 0; i < seconds * 20 && !Received.Contains(text); i++) Thread.Sleep(50);
        return Received;
    }

    public void SetStatus(string status)
    {
        printer.StandardInput.WriteLine(status);
        printer.StandardInput.Flush();
        // The stand-in reads its input on a thread of its own: wait until it answers the new status.
        byte expected = status == "paper-out" ? (byte)0x90 : status == "cover-open" ? (byte)0xA0 : (byte)0x80;
        for (int i = 0; i < 100 && StatusByte() != expected; i++) Thread.Sleep(50);
    }

    int StatusByte()
    {
        using (var c = new TcpClient("127.0.0.1", Port))
        {
            c.GetStream().Write(new byte[] { 0x1B, 0x68 }, 0, 2);
            return c.GetStream().ReadByte();
        }
    }

    public void Dispose()
    {
        foreach (PosPrinter p in opened)
            try { if (p.State != ControlState.Closed) p.Close(); } catch (PosControlException) { }
        try { printer.Kill(); } catch (InvalidOperationException) { }
    }
}
