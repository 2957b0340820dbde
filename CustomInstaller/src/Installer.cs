/*
 * Hooks four install-framework lifecycle events and performs the POS setup and teardown work in
 * them. Before install it stores the TDIR parameter as the default value of HKLM\SOFTWARE\FendaVel
 * and starts VelveLor.exe from that folder with POSINSTALL. After install it runs regasm with
 * /codebase on MelraLin.dll in the control assemblies folder. Before uninstall it ends
 * PrintManager processes, reads device names from the POS configuration XML through
 * RALREVEXDeviceconfig, and deletes their registry trees through RegistryAccess before removing
 * service objects and OPOS entries. After uninstall it deletes the TDIR folder. Exceptions inside
 * the handlers' try blocks are shown or swallowed rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DeviceManager;

namespace CustomInstaller
{
	/// <summary>
	/// Summary description for Installer.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;

		public Installer()
		{
			// This call is required by the Designer.
			InitializeComponent();

			// The handlers are attached in the constructor so they are in place before the
			// framework runs Install or Uninstall; each one reads TDIR from Context.Parameters
			// when it runs.
			AfterInstall+= new InstallEventHandler(Installer_AfterInstall);
			BeforeInstall+= new InstallEventHandler(Installer_BeforeInstall);
			BeforeUninstall+= new InstallEventHandler(Installer_BeforeUninstall);
			AfterUninstall+= new InstallEventHandler(Installer_AfterUninstall);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the designer container; the base class is always
			// given the chance to clean up.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion


		private void Installer_AfterInstall(object sender, InstallEventArgs e)
		{
			string strTargetDirectory = Context.Parameters["TDIR"];

			try
			{
				string strServiceLocation = System.Environment.SystemDirectory;				
				string strRegasmCommand = string.Empty;
				string strCAPath = string.Empty;
				RegistryKey  rkControlAssemblies;
				
				// The unnamed default value of this key holds the control assemblies folder. A
				// missing key or value leaves strCAPath empty, so the fallback below applies.
				rkControlAssemblies = Registry.LocalMachine.OpenSubKey ("SOFTWARE\\POSfor.NET\\ControlAssemblies");
				if (rkControlAssemblies != null)
				{
					if (rkControlAssemblies.GetValue("") != null)
						strCAPath = rkControlAssemblies.GetValue("").ToString();
					rkControlAssemblies.Close();
					rkControlAssemblies = null;
				}
				if (strCAPath.Length <= 0) 
				{
					// strServiceLocation[0] is the system drive letter, so "C:\Windows\system32"
					// gives "C:\Program Files\Common Files\...\Control Assemblies\". The path ends
					// in a backslash, so the DLL name can be appended directly.
					strCAPath = strServiceLocation[0] + @":\Program Files\Common Files\Microsoft Shared\Point Of Service\Control Assemblies\" ;
				}
				// regasm is looked up in the directory of the runtime this installer is running
				// on, so the registration uses that same runtime.
				string path= RuntimeEnvironment.GetRuntimeDirectory();
                strRegasmCommand = System.IO.Path.Combine(path, "regasm.exe");

				if (System.IO.File.Exists(strRegasmCommand))
				{
					System.Diagnostics.ProcessStartInfo installpos=new System.Diagnostics.ProcessStartInfo(strRegasmCommand); 
					installpos.WindowStyle=System.Diagnostics.ProcessWindowStyle.Hidden;
                    // The path is quoted because it contains spaces. /codebase makes regasm record
                    // the DLL's file location in the COM registration.
                    installpos.Arguments="\"" + strCAPath + "MelraLin.dll\" /codebase";
					// The process is started but not waited on, so this handler can return while
					// regasm is still running.
					System.Diagnostics.Process.Start(installpos);
				}
				else
				{
					MessageBox.Show("Unable to install OPOS Service Object. Try installing .NET Framework 1.1");
				}
			}
			catch
			{
				MessageBox.Show("Error in installing OPOS Service Object");
			}
		}


		/// <summary>
		/// Removes the MelraLin.OPOSPOSPrinter key and a CLSID key from HKEY_CLASSES_ROOT. A key
		/// that is already absent is treated as success by RegistryAccess.DeleteSubKeyTree.
		/// </summary>
		private void DeleteOPOSRegistryEntries() 
		{
			RegistryAccess oRA = new RegistryAccess();
			try 
			{
                string strSubkey= @"CLSID\{202BED14-5FE1-4FB1-B312-8C6F79B4B487}";
                // The base key must be switched from its HKLM default before SubKey is set,
                // because SubKey paths are relative to it.
                oRA.BaseRegistryKey = Registry.ClassesRoot;
				
                oRA.SubKey = @"MelraLin.OPOSPOSPrinter";
				oRA.DeleteSubKeyTree();
				oRA.SubKey = strSubkey;
				oRA.DeleteSubKeyTree();    

			}
			catch
			{
			}
			finally 
			{
				oRA = null;
			}
		}

		private void Installer_BeforeInstall(object sender, InstallEventArgs e)
		{
			try
			{			
				// If regasm.exe is not found here, a message is shown and the handler returns
				// before the registry write or helper launch.
				string strRegasmCommand = RuntimeEnvironment.GetRuntimeDirectory() +  "regasm.exe";
				string strTargetDirectory = string.Empty;
				string strExeFile= string.Empty;
				 
				strTargetDirectory = Context.Parameters["TDIR"];
				string strSystemDirectory = System.Environment.SystemDirectory;

				if (System.IO.File.Exists(strRegasmCommand) == false)
				{
					MessageBox.Show("Error in .NET framework. Try re-installing it again");
					return;	
				}
				Microsoft.Win32.RegistryKey rkPosName;
			
				// Stores TDIR as the default value of HKLM\SOFTWARE\FendaVel before the helper is
				// launched.
				rkPosName = Microsoft.Win32.Registry.LocalMachine.CreateSubKey ("SOFTWARE\\FendaVel");	
				if (rkPosName != null)
				{
					rkPosName.SetValue("", strTargetDirectory);
					rkPosName.Close();
					rkPosName = null;
				}
                // The helper is started from the target folder with the POSINSTALL argument and is
                // not waited on.
                strExeFile = System.IO.Path.Combine(strTargetDirectory, "VelveLor.exe");
	
				System.Diagnostics.ProcessStartInfo stopdispatcher=new System.Diagnostics.ProcessStartInfo(strExeFile); 
				stopdispatcher.Arguments="POSINSTALL";
				System.Diagnostics.Process.Start(stopdispatcher);
			}	
			catch (Exception ex)
			{
				// Showing ex.ToString() and not rethrowing lets the install go on after a failure.
				MessageBox.Show("Before Install : " + ex.ToString());
			}
		}


		private void Installer_AfterUninstall(object sender, InstallEventArgs e)
		{
			try
			{
				string strTargetDirectory = Context.Parameters["TDIR"];
				// A recursive delete removes the folder and everything in it. Errors such as
				// locked files are swallowed.
				if (System.IO.Directory.Exists(strTargetDirectory)) 
				{ 
					System.IO.Directory.Delete(strTargetDirectory, true);
				}
			}
			catch
			{ }
		}

		private void Installer_BeforeUninstall(object sender, InstallEventArgs e)
		{
			string[] strDeviceNames;
			int Result;
			string strpath;

			try
			{

				try
				{
					System.Diagnostics.Process[] proc;
					// Every running process named PrintManager is killed before the device
					// cleanup. A failed kill is ignored so the uninstall continues.
					proc=System.Diagnostics.Process.GetProcessesByName("PrintManager");
					foreach (System.Diagnostics.Process chProc in proc)
					{
						chProc.Kill();				
					}
				}
				catch
				{}
				string strServLoc = System.Environment.SystemDirectory;			

				strpath = string.Empty;
				Result = 0;
				Microsoft.Win32.RegistryKey rkPosName = Microsoft.Win32.Registry.LocalMachine.OpenSubKey ( 
					"SOFTWARE\\POSfor.NET" ,false);
				if (rkPosName != null)
				{
					// The Configuration value names the POS configuration XML file. It is trimmed,
					// so a blank value counts as missing.
					object configValue = rkPosName.GetValue ("Configuration");
					if (configValue != null)
						strpath = configValue.ToString().Trim() ;
					rkPosName.Close();
					rkPosName = null;
				}
				if (strpath.Length <= 0) 
				{
					// The fallback is chosen by OS major version: 6 gives the ProgramData path,
					// for example "C:\ProgramData\...\Configuration.xml". Any other version keeps
					// the Documents and Settings path.
					strpath = strServLoc[0] + @":\Documents and Settings\All Users\Application Data\Microsoft\Point Of Service\Configuration\Configuration.xml";
					string osvmajorversion = Environment.OSVersion.Version.Major.ToString();
					if ( osvmajorversion == "6")
					{
						strpath = strServLoc[0] + @":\ProgramData\Microsoft\Point Of Service\Configuration\Configuration.xml";
					}
				}
				RALREVEXDeviceconfig ot = new RALREVEXDeviceconfig();
				RegistryAccess oRA = new RegistryAccess();

				try
				{
					// Only a LoadXml result of 0 leads to reading the device names. The array is
					// sized from GetNumberofDevices before GetDeviceNames fills it.
					Result = ot.LoadXml(strpath);
					if (Result == 0)
					{
						int deviceCount = ot.GetNumberofDevices();
						strDeviceNames = new string[deviceCount];
						ot.GetDeviceNames(strDeviceNames);
						// sKeyPrefix is RegistryAccess's default SubKey, which ends in a
						// backslash, so appending a device name gives that device's key under
						// HKLM. The prefix is restored after the loop.
						string sKeyPrefix = oRA.SubKey;
						for (int i = 0; i < deviceCount; i++)
						{
							// The comparison ignores case, so a device named PrintManager in any
							// casing keeps its registry tree.
							if (strDeviceNames[i].ToUpper() != "PRINTMANAGER")
							{
								oRA.SubKey = sKeyPrefix + strDeviceNames[i];
								oRA.DeleteSubKeyTree(); 
							}
						}
						oRA.SubKey = sKeyPrefix;
					}
					// These two steps run even when LoadXml did not return 0, so service objects
					// and OPOS entries are removed whether or not the configuration loaded.
					ot.DeleteServiceObjects();
					DeleteOPOSRegistryEntries();
				}
				catch
				{

				}
				finally 
				{ 
					oRA = null;
				}
			}
			catch(System.Exception ex)
			{
				ex.ToString();
			}

		}
	}
}
