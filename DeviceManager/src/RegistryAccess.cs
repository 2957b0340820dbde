using Microsoft.Win32;
using System.Windows.Forms;

namespace DeviceManager
{
	/// <summary>
	/// RegistryAccess class to interact with windows registry
	/// </summary>
	public class RegistryAccess
	{
		#region private members
		// To show the error message box
		private bool showError;
		//Registry path
		private string subKey = "SOFTWARE\\OLEforRetail\\ServiceOPOS\\PosPrinter\\";
		// BaseRegistryKey is HKEY_LOCAL_MACHINE
		private RegistryKey baseRegistryKey =Registry.LocalMachine;
		#endregion

		#region Constructors
		public RegistryAccess()
		{
		}
		#endregion

		#region public methods
		/// <summary>
		/// Boolean, Key whether to show or Not Error message
		/// </summary>
		public bool ShowError
		{
			// This defaults to false, so failures are silent and show only in the return values.
			get{  return showError; }
			set{ showError = value; }
		}
		/// <summary>
		/// Registry Path
		/// </summary>
		public string SubKey
		{
			// Every method works relative to this path under BaseRegistryKey, so changing it
			// retargets all of them.
			get{ return subKey;}
			set{ subKey = value; }
		}   
		/// <summary>
		///  Base RegistryKey property is used to get/set the base registry key
		/// </summary>
		public RegistryKey BaseRegistryKey
		{
			get{ return baseRegistryKey;}
			set{ baseRegistryKey = value; }
		}       
		/// <summary>
		/// ParentRegistryKey property is to retrieve the subkey from the Registry
		/// </summary>
		public RegistryKey ParentRegistryKey
		{
			get
			{
				// Opens the key read-only and returns null when the path is missing. Each read
				// opens a new handle.
				return baseRegistryKey.OpenSubKey(subKey);
			}
		}
		/// <summary>
		/// Read property is used to get registry Key value
		/// </summary>
		/// <param name="KeyName"> the Key name value</param>
		/// <returns>string value</returns>
		public string Read(string KeyName)
		{            
			RegistryKey rk = baseRegistryKey ;
			RegistryKey sk1 = rk.OpenSubKey(subKey);           

			if(sk1==null)
				return null;
			else 
			{
				try
				{
					// The value name is upper-cased, matching Write, and registry names ignore
					// case anyway. A missing key or value gives null. A non-string value makes the
					// cast throw, which is reported and also gives null.
					return (string)sk1.GetValue(KeyName.ToUpper());
				}
				catch(System.Exception e)
				{
					ShowErrorMessage(e,"Reading registry " + KeyName.ToUpper());
					return null;
				}
			}           
		}       
		/// <summary>
		/// WriteSubkey property is used for write a new registry subkey value
		/// </summary>
		/// <param name="subKeyName">Subkey name</param>
		/// <param name="keyName">Key name</param>
		/// <param name="keyValue">Key value</param>
		/// <returns>True or False value based on write to windows Registry</returns>
		public bool WriteSubkey(string subKeyName,string keyName ,object keyValue)
		{
			try
			{
				RegistryKey rk = baseRegistryKey ;
				string subKeyPath = subKey+subKeyName;             
				// CreateSubKey creates the whole path if it is missing. Unlike Write, keyName is
				// stored as given, not upper-cased.
				RegistryKey sk1 = rk.CreateSubKey(subKeyPath) ;
                
				// Save the value
				sk1.SetValue(keyName,keyValue);
                
				return true;
			}
            
			catch(System.Exception e)
			{
				ShowErrorMessage(e,"Writing registry " + keyName.ToUpper());
				return false;
			}
		}
        
		/// <summary>
		/// Write property is used for write a new registry key value
		/// </summary>
		/// <param name="keyName">Key name</param>
		/// <param name="keyValue">Key value</param>
		/// <returns>True or False value based on write to windows Registry</returns>
		public bool Write(string keyName ,object keyValue)
		{
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// CreateSubKey opens the path for writing and creates it when it is missing.
				RegistryKey sk1 = rk.CreateSubKey(subKey);
				// Save the value
				sk1.SetValue(keyName.ToUpper(),keyValue);
                
				return true;
			}                           
			catch(System.Exception e)
			{
				ShowErrorMessage(e,"Writing registry " + keyName.ToUpper());
				return false;
			}
		}        
		/// <summary>
		/// DeleteKey property is used for delete a specified registry key value
		/// </summary>
		/// <param name="KeyName">Key Name</param>
		/// <returns>True or False value based on delete from the windows registry value</returns>
		public bool DeleteKey(string KeyName)
		{
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// This creates the path if it is missing, and the deletion is then attempted.
				// DeleteValue throws for an absent value; that is reported and returns false.
				RegistryKey sk1 = rk.CreateSubKey(subKey);
				// If the Key does not exist, just return and don't do anything
				if (sk1 == null)
					return true;           
				else
					sk1.DeleteValue(KeyName);

				return true;
			}
			catch(System.Exception e)
			{
				ShowErrorMessage(e,"Deleting SubKey " + subKey);
				return false;
			}
		}
		/// <summary>
		/// DeleteSubKeyTree property is used to delete a registry key value
		/// </summary>
		/// <returns></returns>
		public bool DeleteSubKeyTree()
		{
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// Having nothing to delete counts as success. With the default path, this removes
				// every printer's subkey at once.
				RegistryKey sk1 = rk.OpenSubKey(subKey);
				// If the Key does not exist, just return and don't do anything
				if(sk1!=null)
					rk.DeleteSubKeyTree(subKey);
				
				return true;
			}
			catch(System.Exception e)
			{
				ShowErrorMessage(e,"Deleting SubKey " + subKey);
				return false;
			}
		}      
		/// <summary>
		/// SubKeyCount property is used to get the sub keys of a registry key 
		/// </summary>
		/// <returns>Integer based on the sub key of a registry key </returns>
		public int SubKeyCount()
		{
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				// Zero stands for both a missing path and a failed read.
				RegistryKey sk1 = rk.OpenSubKey(subKey);

				// If the RegistrySubKey does not exist, just return and don't do anything
				if(sk1!=null)
					return sk1.SubKeyCount;
				else
					return 0;
			}
			catch(System.Exception e)
			{
				ShowErrorMessage(e,"Retriving subkeys of " + subKey);
				return 0;
			}
		}      
		/// <summary>
		/// ValueCount property is used to get the key values of a registry subkey
		/// </summary>
		/// <returns>Integer based on the key value of a registry subkey</returns>
		public int ValueCount()
		{
			try
			{
				// Setting
				RegistryKey rk = baseRegistryKey ;
				RegistryKey sk1 = rk.OpenSubKey(subKey);

				// If the RegistrySubKey does not exist, just return and don't do anything
				if(sk1!=null)
					return sk1.ValueCount;
				else
					return 0;
			}
			catch(System.Exception e)
			{
				ShowErrorMessage(e,"Retriving keys of " + subKey);
				return 0;
			}
		}
		/// <summary>
		///  RenameSubKey property renames a registry subkey 
		/// </summary>
		/// <param name="parentKey">Registry key</param>
		/// <param name="subKeyName">Subkey name</param>
		/// <param name="newSubKeyName">new subkey name</param>
		/// <returns>Based on the rename status true or false value is returned</returns>
		public bool RenameSubKey(RegistryKey parentKey,string subKeyName,string newSubKeyName)
		{
			// The copy runs before the delete, so the source is removed only after it is copied.
			// Exceptions from either step reach the caller.
			CopyKey(parentKey, subKeyName, newSubKeyName);
			parentKey.DeleteSubKeyTree(subKeyName);

			return true;
		}		
		/// <summary>
		/// CopyKey property is used to copy a registry key value to another key value
		/// </summary>
		/// <param name="parentKey">Registry key</param>
		/// <param name="keyNameToCopy">Key name to be copied</param>
		/// <param name="newKeyName">new key name</param>
		/// <returns>Based on the copy status true or false value is returned</returns>
		public bool CopyKey(RegistryKey parentKey, string keyNameToCopy, string newKeyName)
		{
			//Create new destination _key
			RegistryKey destinationKey = parentKey.CreateSubKey(newKeyName);
			//Open the sourceKey we are copying from
			RegistryKey sourceKey = parentKey.OpenSubKey(keyNameToCopy);
            
			// The source is opened read-only, which is enough to copy from.
			RecurseCopyKey(sourceKey, destinationKey);            
			sourceKey.Close();

			return true;
		    }
		/// <summary>
		/// RecurseCopyKey method is used to do copy a registry key value to another key value
		/// </summary>
		/// <param name="sourceKey">Registry source key</param>
		/// <param name="destinationKey">Registry Destination key</param>
		private void RecurseCopyKey(RegistryKey sourceKey, RegistryKey destinationKey)
		{
			//copy over all the values
			foreach (string valueName in sourceKey.GetValueNames())
			{
				// Values are copied before subkeys, and then each subkey is copied depth first.
				object objValue = sourceKey.GetValue(valueName);
				destinationKey.SetValue(valueName, objValue);
			}
			//For Each subKey 
			//Create a new subKey on destination 
			//Call myself 
			foreach (string sourceSubKeyName in sourceKey.GetSubKeyNames())
				{
					RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubKeyName);
					RegistryKey destSubKey = destinationKey.CreateSubKey(sourceSubKeyName);
					RecurseCopyKey(sourceSubKey, destSubKey);
					sourceSubKey.Close();
				}
		}
        
		/// <summary>
		/// Encrypt property is used to convert clear text into encypt form
		/// </summary>
		/// <param name="encrypt">text to be converted to encrypt form</param>
		/// <returns>encrypt text</returns>
		public string Encrypt(string encrypt)
		{
			// Moves each character code down by 100. Decrypt moves it back up.
			string strEncrypt = null;
			try
			{
				if(encrypt!=null)
				{
					// The count comes from the trimmed length, but characters are read from the
					// start, so "ab " encodes only "ab". Null or empty input gives null.
					for(int i=0; i < encrypt.Trim().Length; i++)
					{
						char c = encrypt[i];
						int j = c;
						j-=100;
						// The cast wraps below zero. For example, '0' (48) becomes 65484, and
						// Decrypt's 65584 wraps back to 48.
						strEncrypt +=(char) j;
					}
                
				}

			}
			catch
			
			{ }
			return strEncrypt;
		}
		/// <summary>
		/// Decrypt property is used to convert encypt text into clear text
		/// </summary>
		/// <param name="encrypt">encrypt form text to be converted into clear text</param>
		/// <returns>clear text</returns>
		public string Decrypt(string encrypt)
		{
			string strDecrypt = null;
			try
			{
				if(encrypt!=null)
				{
					for(int i=0; i < encrypt.Trim().Length; i++)
					{
						char c = encrypt[i];
						int j = c;
						j+=100;
						strDecrypt+=(char) j;
					}                
				}
			}
			catch{}
			return strDecrypt;
		}
		#endregion
		#region private Methods
		private void ShowErrorMessage(System.Exception e,string Title)
		{
			// Titles carry the key or path name in upper case where the caller built them that
			// way.
			if(showError)
				MessageBox.Show(e.Message,Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		#endregion
	}
}
