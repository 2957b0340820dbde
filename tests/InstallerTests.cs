/*
 * Drives the installer in-process and checks what it leaves on the machine. Installed copies the
 * build into a fresh folder and runs the POS for .NET setup there. Run then calls the installer's
 * install or uninstall steps on that folder. The tests read the registry and the POS configuration
 * file to see the result, using Read and Wait because some values appear only after the steps
 * return.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using Microsoft.Win32;
using Xunit;

public class InstallerTests
{
    // Runs the installer's steps with TDIR the way the InstallHost example (InstallUtil's part) does.
    static void Run(string folder, params string[] steps)
    {
        // The steps are looked up on the base Installer type, including non-public ones such as
        // the protected OnBeforeInstall, and Invoke dispatches to the CustomInstaller overrides.
        // Each step gets its own empty Hashtable, so no saved state passes from one step to the
        // next.
        var installer = new CustomInstaller.Installer();
        installer.Context = new InstallContext();
        // TDIR is set before any step runs, so every step sees the same folder string, trailing
        // slash included.
        installer.Context.Parameters["TDIR"] = folder;
        foreach (string step in steps)
            typeof(Installer).GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(installer, new object[] { new Hashtable() });
    }

    static string Wait(Func<string> probe)
    {
        // Polls up to 300 times with 100 ms sleeps, about 30 seconds, and returns the probe's
        // first non-null result, or null when time runs out.
        for (int i = 0; i < 300; i++)
        {
            string found = probe();
            if (found != null) return found;
            Thread.Sleep(100);
        }
        return null;
    }

    static string Read(RegistryKey root, string key, string name)
    {
        // Returns null when the key is missing or the value is not a string; the key is opened
        // read-only and disposed at once.
        using (RegistryKey k = root.OpenSubKey(key)) return k == null ? null : k.GetValue(name) as string;
    }

    // An install folder holding the build, with POS for .NET (its setup stand-in) installed there.
    static string Installed(string config = null)
    {
        // The trailing slash matters: the first test compares the recorded install folder with
        // this exact string, and the setup path below is built by plain concatenation.
        string inst = Helpers.NewFolder() + "/";
        // Only the top level of the build folder is copied; subfolders are not.
        foreach (string f in Directory.GetFiles(Helpers.Bin))
            File.Copy(f, Path.Combine(inst, Path.GetFileName(f)));
        // Removing the key first means any Configuration value afterwards comes either from the
        // optional preset below or from the setup run.
        Helpers.DeleteKey("SOFTWARE\\POSfor.NET");
        if (config != null) Helpers.SetValue("SOFTWARE\\POSfor.NET", "Configuration", config);
        // The path is quoted so a folder with spaces still works, and WaitForExit makes the setup
        // finish before any installer step runs.
        Process.Start("mono", "\"" + inst + "POSfor.NET1_1_1.exe\"").WaitForExit();
        return inst;
    }

    [Fact]
    public void InstallRecordsFolderRunsVelveLorAndRegistersBridge()
    {
        string inst = Installed();
        // Deleting the ProgID tree first, without throwing if it is absent, means the later CLSID
        // lookup proves the install registered it.
        Registry.ClassesRoot.DeleteSubKeyTree("MelraLin.OPOSPOSPrinter", false);
        Run(inst, "OnBeforeInstall", "Install", "OnAfterInstall");

        // The key's default value must equal the install folder exactly as Installed returned it.
        Assert.Equal(inst, Read(Registry.LocalMachine, "SOFTWARE\\FendaVel", ""));
        string config = Read(Registry.LocalMachine, "SOFTWARE\\POSfor.NET", "Configuration");
        // The configuration file may be written after Install returns, so the check polls until it
        // exists and mentions PRINTMANAGER.
        Assert.NotNull(Wait(() => File.Exists(config) && File.ReadAllText(config).Contains("PRINTMANAGER") ? config : null));
        Assert.Equal("{202BED14-5FE1-4FB1-B312-8C6F79B4B487}", Wait(() => Read(Registry.ClassesRoot, "MelraLin.OPOSPOSPrinter\\CLSID", "")));
        // CodeBase registration stores a file URL to the assembly, not a plain path.
        Assert.StartsWith("file://", Read(Registry.ClassesRoot, "CLSID\\{202BED14-5FE1-4FB1-B312-8C6F79B4B487}\\InprocServer32", "CodeBase"));
    }

    [Fact]
    public void UninstallRemovesDevicesKeysAndFolder()
    {
        // The configuration path is preset in the registry before setup runs. The file is then
        // overwritten with two PosPrinter service objects, ZPLSO and CPCLSO, and one Scanner.
        string config = Path.Combine(Helpers.NewFolder(), "Configuration.xml");
        string inst = Installed(config);
        File.WriteAllText(config,
            "<PointOfServiceConfig><ServiceObject Name='ZPLSO' Type='PosPrinter'><Device HardwarePath='PRINTMANAGER'><LogicalName Name='PRINTMANAGER'/></Device></ServiceObject>" +
            "<ServiceObject Name='CPCLSO' Type='PosPrinter'><Device HardwarePath='x'><LogicalName Name='Receipt1'/></Device></ServiceObject>" +
            "<ServiceObject Name='Other' Type='Scanner'/></PointOfServiceConfig>");
        // Both OPOS keys, Receipt1 and PRINTMANAGER, point at the MelraLin ProgID.
        const string opos = "SOFTWARE\\OLEforRetail\\ServiceOPOS\\PosPrinter\\";
        Helpers.SetValue(opos + "Receipt1", "", "MelraLin.OPOSPOSPrinter");
        Helpers.SetValue(opos + "PRINTMANAGER", "", "MelraLin.OPOSPOSPrinter");

        Run(inst, "OnBeforeUninstall", "Uninstall", "OnAfterUninstall");

        // Uninstall removes the Receipt1 key but keeps PRINTMANAGER. It drops both PosPrinter
        // service objects from the file, leaving only the Scanner entry named Other, and deletes
        // the install folder.
        Assert.Null(Registry.LocalMachine.OpenSubKey(opos + "Receipt1"));
        Assert.NotNull(Registry.LocalMachine.OpenSubKey(opos + "PRINTMANAGER"));
        var doc = new XmlDocument();
        doc.Load(config);
        Assert.Equal(new[] { "Other" }, doc.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Attributes["Name"].Value));
        Assert.False(Directory.Exists(inst));
    }
}
