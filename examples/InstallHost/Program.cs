// Does InstallUtil's part for the installer here. Mono's installutil runs an installer's events
// without giving it a Context, Mono's InstallContext keeps the '/' in a parameter's name and
// lowercases its value, and Mono's Installer.Install and Uninstall are empty. So this creates
// CustomInstaller.Installer with a Context holding the command line's parameters
// (/TDIR=<install folder>) and runs the install steps in InstallUtil's order, or the uninstall
// steps with /u.
//   mono InstallHost.exe /TDIR=<folder>/ [/u]
using System;
using System.Collections;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;

static class InstallHost
{
    [STAThread]
    static void Main(string[] args)
    {
        var installer = new CustomInstaller.Installer();
        installer.Context = new InstallContext();
        foreach (string arg in args.Where(a => a.Contains("=")))
            installer.Context.Parameters[arg.Substring(1, arg.IndexOf('=') - 1)] = arg.Substring(arg.IndexOf('=') + 1);
        string[] steps = args.Contains("/u")
            ? new[] { "OnBeforeUninstall", "Uninstall", "OnAfterUninstall" }
            : new[] { "OnBeforeInstall", "Install", "OnAfterInstall" };
        IDictionary state = new Hashtable();
        foreach (string step in steps)
            typeof(Installer).GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(installer, new object[] { state });
    }
}
