// Stand-in for the .NET Framework's regasm.exe, which Mono does not have. For
// `regasm <assembly> /codebase` it writes the COM registration of the assembly's public classes
// that carry a Guid attribute (ProgID and CLSID keys, with the codebase) under HKEY_CLASSES_ROOT,
// from the assembly's own attributes. `/u` removes those keys again.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

/// <summary>
/// Registers, or with /u unregisters, the public concrete classes of the assembly named on the
/// command line under HKEY_CLASSES_ROOT. Only classes with a Guid attribute are registered.
/// regasm.exe also registers COM-visible classes that have no Guid attribute, giving them a
/// generated GUID, and it skips classes marked ComVisible(false); this stub does neither.
/// </summary>
static class RegAsm
{
    static int Main(string[] args)
    {
        string file = args.FirstOrDefault(a => a.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
        if (file == null)
        {
            Console.Error.WriteLine("usage: regasm <assembly> [/codebase] [/u]");
            return 1;
        }
        bool codebase = args.Contains("/codebase", StringComparer.OrdinalIgnoreCase);
        bool unregister = args.Contains("/u", StringComparer.OrdinalIgnoreCase);
        Assembly assembly = Assembly.LoadFrom(file);
        foreach (Type type in assembly.GetExportedTypes())
        {
            var guid = (GuidAttribute)Attribute.GetCustomAttribute(type, typeof(GuidAttribute));
            if (guid == null || !type.IsClass || type.IsAbstract)
                continue;
            var progIdAttribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
            string progId = progIdAttribute != null ? progIdAttribute.Value : type.FullName;
            string clsid = "{" + new Guid(guid.Value).ToString().ToUpperInvariant() + "}";
            if (unregister)
            {
                Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
                Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + clsid, false);
                continue;
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId))
            {
                key.SetValue("", type.FullName);
                using (RegistryKey c = key.CreateSubKey("CLSID")) c.SetValue("", clsid);
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid))
            {
                key.SetValue("", type.FullName);
                using (RegistryKey p = key.CreateSubKey("ProgId")) p.SetValue("", progId);
                using (RegistryKey server = key.CreateSubKey("InprocServer32"))
                {
                    server.SetValue("", "mscoree.dll");
                    server.SetValue("ThreadingModel", "Both");
                    server.SetValue("Class", type.FullName);
                    server.SetValue("Assembly", assembly.FullName);
                    server.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
                    if (codebase)
                        server.SetValue("CodeBase", new Uri(assembly.Location).AbsoluteUri);
                }
            }
            Console.WriteLine("Registered " + progId + " " + clsid);
        }
        return 0;
    }
}
