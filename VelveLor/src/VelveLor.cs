/*
 * Installs or removes the POS for .NET runtime and seeds its configuration. Main treats any
 * command-line argument as a request to install and none as a request to uninstall. Installing
 * finds a folder through the registry and runs the runtime installer from there unless the runtime
 * already looks present, polling until that process ends. It then reads or stores the
 * configuration file path in the registry, rewrites the service objects and a printer device
 * through RALREVEXDeviceconfig, and points the logging registry entry at a LOGS folder when one
 * exists. Uninstalling starts msiexec with a fixed product code and does not wait for it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Resources;
using System.Security.Principal;
using Microsoft.Win32;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Data.Common;
using CustomInstaller;

namespace VelveLor
{
    public class VelveLor
    {
        /// <summary>
        /// Opens the logging key for writing and stores Enabled as Convert.ToInt32(false), which is
        /// 0, along with Location set to targetDir and a fixed Name. If the key is missing,
        /// OpenSubKey returns null, SetValue throws, and the message is written to the console;
        /// finally closes the key on every path.
        /// </summary>
        public static void SetLogRegEntry(string targetDir,bool enableLog)
        {
            RegistryKey _regkey1 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.NET\\Logging", true);
            try
            {
                _regkey1.SetValue("Enabled", Convert.ToInt32(false));
                _regkey1.SetValue("Location", targetDir);
                _regkey1.SetValue("Name", "FendaVel");
                _regkey1.Close();
            }            
            catch
            {
                                    
                Console.Write("Exception occurred while SetLogRegEntry");
            }
            finally
            {
                if (_regkey1 != null)
                {
                    _regkey1.Close();
                    _regkey1 = null;
                }
            }

        }


        /// <summary>
        /// Order matters here. DeleteServiceObjects runs first so that AddServiceObject's duplicate
        /// check does not reject ZPLSO and CPCLSO. AddDeviceObject must run before WriteProperty,
        /// which only touches devices that already have a LogicalName. Each call saves the file
        /// again, and their return codes are ignored. A failed load returns quietly, while other
        /// exceptions are rethrown to POSInstall.
        /// </summary>
        private static void WriteintoConfigurationXML(string configXMLPath)
        {
            RALREVEXDeviceconfig ralrevexDeviceConfig = null;
            try
            {
                int status=0;
                ralrevexDeviceConfig = new RALREVEXDeviceconfig();
                status = ralrevexDeviceConfig.LoadXml(configXMLPath);
                if (status < 0)
                {
                    return;
                }
                ralrevexDeviceConfig.DeleteServiceObjects();
                ralrevexDeviceConfig.AddServiceObject("PosPrinter", "ZPLSO");
                ralrevexDeviceConfig.AddServiceObject("PosPrinter", "CPCLSO");
                ralrevexDeviceConfig.AddDeviceObject("ZPLSO", "PRINTMANAGER", "PRINTMANAGER");
                // Each call below replaces any existing property of the same name on the
                // PRINTMANAGER device and saves, so a rerun leaves one entry per name.
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "PortType", "IP/WiFi");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "PortName", "0.0.0.0");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "ModelName", "LP 2844-Z");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "devicetype", "virtual");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "DNSName", "");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "interface", "ETHERNET");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "portNumber", "9100");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "units", "Dots");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "labellength", "750");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "pagewidth", "750");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "darkness", "30");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "printspeed", "5");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "orientation", "Off");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "mirrorimage", "Off");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "slewspeed", "5");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "backfeedspeed", "5");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "operationmode", "Tear Off");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "lHomeLeft", "10");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "lHomeTop", "10");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "mediatype", "Direct");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "trackingmode", "Continuous");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "defaultfontsize", "28");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "defaultfont", "0");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "dpi", "203");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "isCutterEquipped", "No");                
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "EnableAuditLog", "off");
                ralrevexDeviceConfig.WriteProperty("PRINTMANAGER", "RecLinesToPaperCut", "4");
            }
            catch (System.Exception ex)
            {
                Console.Write (ex.Message.ToString());
                throw;
            }
            finally
            {
                ralrevexDeviceConfig = null;
            }
        }

        /// <summary>
        /// Only launches the installer, with the Runtime feature, when CheckPOSforDotNet reports no
        /// runtime. It then polls once a second until GetProcessById throws because the process id
        /// no longer exists, which is what ends the loop.
        /// </summary>
        private static void RunPOSInstaller(String posInstallerPath)
        {
            try
            {
                ProcessStartInfo processStartInfo = null;
                int process_id = 0;

                if (CheckPOSforDotNet() == false)
                {
                    processStartInfo = new ProcessStartInfo(posInstallerPath);
                    processStartInfo.Arguments = "/ADDLOCAL Runtime";

                    process_id = Process.Start(processStartInfo).Id;
                    while (true)
                    {
                        try
                        {
                            Process myprocess;
                            myprocess = Process.GetProcessById(process_id);
                            bool ret = myprocess.HasExited;
                        }
                        catch
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the key has a Configuration value and at least one subkey, the
        /// ControlAssemblies default value is non-blank, and the Setup InstallPath is non-blank. A
        /// missing subkey or value throws inside the try, which leaves the result false, and every
        /// opened key is closed in finally.
        /// </summary>
        private static Boolean CheckPOSforDotNet()
        {
            bool presence = false;
            RegistryKey rKey = null; 
            RegistryKey rKeyControlAssemblies = null;
            RegistryKey rKeySetup = null;
            try
            {
                string Sub_Key = "SOFTWARE\\POSfor.NET";
                rKey = Registry.LocalMachine.OpenSubKey(Sub_Key);
                if ((rKey != null) && (rKey.GetValue("Configuration") != null))
                {
                    string[] values = rKey.GetSubKeyNames();
                    if (values.Length > 0)
                    {
                        rKeyControlAssemblies = Registry.LocalMachine.OpenSubKey(Sub_Key + "\\ControlAssemblies");
                        rKeySetup = Registry.LocalMachine.OpenSubKey(Sub_Key + "\\Setup");

                        if ((rKeyControlAssemblies.GetValue("").ToString().Trim() != "") &&
                             (rKeySetup.GetValue("InstallPath").ToString().Trim() != ""))
                        {
                            presence = true;
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                if (rKey != null)
                {
                    rKey.Close();
                    rKey = null;
                }

                if (rKeyControlAssemblies != null)
                {
                    rKeyControlAssemblies.Close();
                    rKeyControlAssemblies = null;
                }

                if (rKeySetup != null)
                {
                    rKeySetup.Close();
                    rKeySetup = null;
                }
            }
            return presence;
        }

        /// <summary>
        /// Runs msiexec from the system directory with "/i" and the product code, returns without
        /// waiting, and discards any error from starting it.
        /// </summary>
        private static void POSUninstall()
        {
            string systempath = string.Empty;
            string exe = string.Empty;
            string POSProductID = "{D9025AAE-D02E-4400-9FCF-7261F1FAD7EB}";
            string cmdline = string.Empty;
            string regk = string.Empty;
            ProcessStartInfo info=null;

            try
            {
                systempath = System.Environment.SystemDirectory;
                exe = systempath + "\\msiexec.exe";
                cmdline = "/i " + POSProductID;
                info = new ProcessStartInfo(exe);
                info.Arguments = cmdline;
                Process.Start(info);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works out the install folder from the default value of the FendaVel key, or falls back
        /// to Program Files on the system drive, then uses the runtime installer and LOGS folder
        /// inside it.
        /// </summary>
        private static void POSInstall()
        {
            string POSInstallPath = string.Empty;
            string systemPath = string.Empty;
            string LogPath = string.Empty;
            string POSexe = string.Empty;
            string posconfig = string.Empty;
            RegistryKey rKey = null;

            try
            {
                systemPath = System.Environment.SystemDirectory;
                rKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\FendaVel");
                if (rKey != null)
                {
                    if (rKey.GetValue("") != null)
                    {
                        POSInstallPath = rKey.GetValue("").ToString();
                    }
                    rKey.Close();
                    rKey = null;
                }
                if (POSInstallPath.Length <= 0)
                {
                    // systemPath[0] is the drive letter of the system directory, so
                    // "C:\Windows\system32" yields "C:\Program Files\FendaVel\".
                    POSInstallPath = systemPath[0] + ":\\Program Files\\FendaVel\\";
                }

                LogPath = System.IO.Path.Combine(POSInstallPath, "LOGS");
                POSexe = System.IO.Path.Combine(POSInstallPath, "POSfor.NET1_1_1.exe");
                
                if (System.Environment.OSVersion.Version.Major.ToString() == "6")
                {
                    RunPOSInstaller(POSexe);
                }
                else
                {
                    RunPOSInstaller(POSexe);
                }
                // Opened writable because the Configuration value is written back below.
                rKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.NET", true);

                if ((rKey != null) && (rKey.GetValue("Configuration") != null))
                {
                    posconfig = rKey.GetValue("Configuration").ToString().Trim();
                }
                if (posconfig.Length <= 0)
                {
                    // Falls back by the major version compared as a string: a major version of "6"
                    // gives the ProgramData path on the system drive, and any other value keeps
                    // the Documents and Settings path.
                    posconfig = systemPath[0] +
                                ":\\Documents and Settings\\All Users\\Application Data\\Microsoft\\Point Of Service\\Configuration\\Configuration.xml";
                    if (System.Environment.OSVersion.Version.Major.ToString() == "6")
                    {
                        posconfig = systemPath[0] +
                              ":\\ProgramData\\Microsoft\\Point Of Service\\Configuration\\Configuration.xml";
                    }
                 }

                if (rKey != null)
                {
                    // Writing the path back means a later run, and CheckPOSforDotNet, find a
                    // Configuration value.
                    rKey.SetValue("Configuration", posconfig);
                    rKey.Close();
                }

                WriteintoConfigurationXML(posconfig);


                if (Directory.Exists(LogPath)) 
                {
                    SetLogRegEntry(LogPath, true);
                }
                // Shown after any run that reaches this line; failures while editing the XML end
                // the run before it.
                MessageBox.Show("Contoso OPOS Setup Completed Sucessfully", "Contoso OPOS");
            }
            catch (Exception ex)
            {
                // Every exception from the install steps ends here and is discarded, so the run
                // ends without a message and Main sees no error.
                ex.ToString();
            }
            finally
            {
                if (rKey != null)
                {
                    rKey.Close();
                }
            }
        }

        /// <summary>
        /// Windows Forms calls such as MessageBox.Show expect a single-threaded apartment thread;
        /// the content of args is never read, only whether it is empty.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
              POSInstall();
            else
              POSUninstall();
        }

        
    }
}
