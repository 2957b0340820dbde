// Does an OPOS control object's part for the OPOS bridge (MelraLin), as COM would have it:
// reads the ProgID from the device's OPOS key (as the device manager writes it), finds the class
// through the COM registration that the installer's regasm step wrote, creates it, passes itself
// as the dispatch object, then opens, claims, enables and prints a line, and prints what it
// receives in its SO* methods.
//   mono OposHost.exe <logical name> [text]
using System;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

public class OposHost
{
    const int PIDX_DeviceEnabled = 3;
    const int PTR_S_RECEIPT = 2;

    static string Read(RegistryKey root, string key, string name)
    {
        using (RegistryKey k = root.OpenSubKey(key))
            return k == null ? null : k.GetValue(name) as string;
    }

    static int Main(string[] args)
    {
        string progId = Read(Registry.LocalMachine, "SOFTWARE\\OLEforRetail\\ServiceOPOS\\PosPrinter\\" + args[0], "");
        string clsid = progId == null ? null : Read(Registry.ClassesRoot, progId + "\\CLSID", "");
        if (clsid == null)
        {
            Console.WriteLine("No OPOS service object is registered for " + args[0]);
            return 1;
        }
        string server = "CLSID\\" + clsid + "\\InprocServer32";
        Assembly assembly = Assembly.LoadFrom(new Uri(Read(Registry.ClassesRoot, server, "CodeBase")).LocalPath);
        dynamic so = assembly.CreateInstance(Read(Registry.ClassesRoot, server, "Class"));
        Console.WriteLine("OpenService: " + so.OpenService("POSPrinter", args[0], new OposHost()));
        Console.WriteLine("ClaimDevice: " + so.ClaimDevice(1000));
        Console.WriteLine("DeviceEnabled: " + so.SetPropertyNumber(PIDX_DeviceEnabled, 1));
        Console.WriteLine("PrintNormal: " + so.PrintNormal(PTR_S_RECEIPT, (args.Length > 1 ? args[1] : "Hello from OPOS") + "\n"));
        Thread.Sleep(2000);
        Console.WriteLine("ReleaseDevice: " + so.ReleaseDevice());
        Console.WriteLine("Close: " + so.Close());
        return 0;
    }

    public void SOStatusUpdate(int data) { Console.WriteLine("SOStatusUpdate " + data); }
    public void SOOutputComplete(int outputId) { Console.WriteLine("SOOutputComplete " + outputId); }
    public void SOError(int resultCode, int resultCodeExtended, int errorLocus, ref int errorResponse) { Console.WriteLine("SOError " + resultCode + " " + resultCodeExtended); }
    public void SODirectIO(int eventNumber, ref int data, ref string text) { Console.WriteLine("SODirectIO " + eventNumber + " " + data); }
}
