/*
 * Reads and changes the registry below a base key (HKLM by default) and a relative subkey path
 * (the ServiceOPOS PosPrinter key by default). Both are settable, so one instance can be pointed
 * at another key between calls. Read, Write, WriteSubkey, DeleteKey, DeleteSubKeyTree, SubKeyCount
 * and ValueCount open or create BaseRegistryKey\SubKey at call time. They catch registry errors
 * and return null, false or 0, showing a message box only when ShowError is true. CopyKey and
 * RenameSubKey work on a parent key passed by the caller and copy values and subkeys recursively.
 * Encrypt and Decrypt shift character codes by 100 in opposite directions.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;


namespace CustomInstaller
{
    public class RegistryAccess
    {
        /// <summary>
        /// The trailing backslash lets a caller append a child name directly, as the uninstaller
        /// does for each device.
        /// </summary>
        private string subKey = @"SOFTWARE\OLEforRetail\ServiceOPOS\PosPrinter\";
        private RegistryKey baseRegistryKey = Registry.LocalMachine;

        /// <summary>
        /// This is false by default, so failures are silent unless a caller turns it on.
        /// </summary>
        private bool showError;

        public bool ShowError
        {
            get
            {
                return showError;
            }
            set
            {
                showError = value;
            }
        }


        public string SubKey
        {
            get
            {
                return subKey;
            }
            set
            {
                subKey = value;
            }
        }
        public RegistryKey BaseRegistryKey
        {
            get
            {
                return baseRegistryKey;
            }
            set
            {
                baseRegistryKey = value;
            }
        }
        public RegistryKey ParentRegistryKey
        {
            get
            {
                // This opens a new read-only handle on each access and returns null when the
                // subkey does not exist.
                return baseRegistryKey.OpenSubKey(subKey);
            }
        }


        //To Read a registry key.
        public string Read(string KeyName)
        {
            RegistryKey rk = baseRegistryKey;
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            if (sk1 == null)
            {
                return null;
            }
            try
            {
                // Value names are upper-cased, matching how Write and WriteSubkey store them. A
                // value that is not a string makes the cast throw, and null is returned.
                return (string)sk1.GetValue(KeyName.ToUpper());
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
                return null;
            }
        }


        //To write into a registry key.

        public bool WriteSubkey(string subKeyName, string keyName, object keyValue)
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // For example, subKeyName "Dev1" is written under SubKey plus "\Dev1".
                // CreateSubKey creates any missing parents along the way.
                string tmpKeyName = subKey + "\\" + subKeyName;
                RegistryKey sk1 = rk.CreateSubKey(tmpKeyName);
                sk1.SetValue(keyName.ToUpper(), keyValue);
                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Writing registry " + keyName.ToUpper());
                return false;
            }
        }

        public bool Write(string keyName, object keyValue)
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // CreateSubKey opens the key writable and creates it if it is missing, so a write
                // works even when the key did not exist before.
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                sk1.SetValue(keyName.ToUpper(), keyValue);
                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Writing registry " + keyName.ToUpper());
                return false;
            }
        }

        public bool DeleteKey(string KeyName)
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                if (sk1 == null)
                    return true;
                else
                    sk1.DeleteValue(KeyName);
                return true;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        public bool DeleteSubKeyTree()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // Testing with OpenSubKey first avoids the exception DeleteSubKeyTree raises for a
                // missing key, so an absent key still returns true.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                if (sk1 != null)
                    rk.DeleteSubKeyTree(subKey);
                return true;
            }
            catch (Exception e)
            {
                // Errors are never displayed here, whatever ShowError is set to.
                e.ToString();
                return false;
            }
        }

        public int SubKeyCount()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // A missing key gives 0, the same result as an error, so callers cannot tell the
                // two apart.
                if (sk1 != null)
                    return sk1.SubKeyCount;
                else
                    return 0;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Retriving subkeys of " + subKey);
                return 0;
            }
        }

        public int ValueCount()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                if (sk1 != null)
                    return sk1.ValueCount;
                else
                    return 0;
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Retriving keys of " + subKey);
                return 0;
            }
        }

        public bool RenameSubKey(RegistryKey parentKey, string subKeyName, string newSubKeyName)
        {
            // Renaming is a copy of the whole tree followed by deleting the source tree. parentKey
            // must be opened writable for both steps.
            CopyKey(parentKey, subKeyName, newSubKeyName);
            parentKey.DeleteSubKeyTree(subKeyName);
            return true;
        }

        public bool CopyKey(RegistryKey parentKey, string keyNameToCopy, string newKeyName)
        {
            //Create new key
            RegistryKey destinationKey = parentKey.CreateSubKey(newKeyName);

            //Open the sourceKey we are copying from
            RegistryKey sourceKey = parentKey.OpenSubKey(keyNameToCopy);

            RecurseCopyKey(sourceKey, destinationKey);
            sourceKey.Close();
            return true;
        }

        /// <summary>
        /// Works depth-first: a key's values are copied before its child keys. Each child source
        /// handle is closed once its subtree has been copied.
        /// </summary>
        private void RecurseCopyKey(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            //copy all the values
            foreach (string valueName in sourceKey.GetValueNames())
            {
                object objValue = sourceKey.GetValue(valueName);
                destinationKey.SetValue(valueName, objValue);
            }

            //For Each subKey 
            //Create a new subKey on destinationKey
            //Call myself 
            foreach (string sourceSubKeyName in sourceKey.GetSubKeyNames())
            {
                RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubKeyName);
                RegistryKey destSubKey = destinationKey.CreateSubKey(sourceSubKeyName);
                RecurseCopyKey(sourceSubKey, destSubKey);
                sourceSubKey.Close();
            }
        }


        public string Encrypt(string encrypt)
        {
            string retString = null;
            try
            {
                if (encrypt != null)
                {
                    // Each character code is lowered by 100, so 'z' (122) becomes char 22. A null
                    // or empty input returns null, because retString starts as null.
                    for (int i = 0; i < encrypt.Trim().Length; i++)
                    {
                        char y = encrypt[i];
                        int aNum = (int)y;
                        aNum = aNum - 100;
                        retString = retString + (char)aNum;
                    }
                }
            }
            catch
            {
            }
            return retString;
        }

        public string Decrypt(string encrypt)
        {
            string retString = null;
            try
            {
                if (encrypt != null)
                {
                    for (int i = 0; i < encrypt.Trim().Length; i++)
                    {
                        char y = encrypt[i];
                        int aNum = (int)y;
                        // Adding 100 reverses Encrypt, for example char 22 back to 'z' (122).
                        aNum = aNum + 100;
                        retString = retString + (char)aNum;
                    }
                }
            }
            catch
            {
            }
            return retString;
        }

        private void ShowErrorMessage(System.Exception e, string Title)
        {
            // The message box appears only when ShowError is true, with the exception message as
            // text and the caller's title.
            if (showError)
            {
                MessageBox.Show(e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
