/*
 * Builds and edits the device setup form's data and controls. At load it reads two paths from the
 * registry, loads the printer model list and the device configuration file, and seeds a default
 * virtual device when the configuration holds fewer than two service objects. It then fills the
 * port lists, the device tree and the character-set list. Afterwards the form is driven by events:
 * the tree's context menu adds or deletes devices, choosing a model enables options by printer
 * language and kiosk state, and key-press handlers filter typed characters and switch to the tab
 * holding the field. The handlers share form fields such as objRALREVEXConfig,
 * objReadPrinterNames, serviceObjectName, flagKiosk, hardwarePath and hardwareID.
 */
#region ENCAPSULATE NAMESPACE

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;


using System.Drawing.Printing;
using GallaTia;
using System.Net;

#endregion

namespace DeviceManager
{
    /// <summary>
    /// Contains the DeviceManager class
    /// </summary>
    /// <version="1.11.4.8" date="July 23, 2008" />
    public partial class DeviceManager : System.Windows.Forms.Form
    {
        #region SET POS DEVICE SETUP INFORMATIONS TO CONFIGURATION FILE

        /// <summary>
        /// Set POS device setup informations on the configuration file
        /// </summary>
        /// <returns>returns void</returns>
        private void WriteToConfigurationFile()
        {
            // Registers two service objects under the PosPrinter type, then one device under
            // ZPLSO, then writes that device's properties. Every WriteProperty call names the
            // device by the same key "PRINTMANAGER", so the device is added first.
            // DeviceManager_Load calls this only when the loaded configuration reports fewer than
            // two service objects.
            try
            {
                objRALREVEXConfig.AddServiceObject("PosPrinter", "ZPLSO");
                objRALREVEXConfig.AddServiceObject("PosPrinter", "CPCLSO");
                    
                // The device key and its display name are both "PRINTMANAGER". DeletePrinter
                // compares the selected node's text with this name and refuses to delete it.
                objRALREVEXConfig.AddDeviceObject("ZPLSO", "PRINTMANAGER" , "PRINTMANAGER");//Add new device
                // All values are written as strings, numbers included, such as port "9100", label
                // length "800", width "400" and DPI "203".
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constPortType, constIPPort);
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constPortName, "0.0.0.0");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constModelName, "LP 2844-Z");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", "devicetype", "virtual");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constDNSName, string.Empty);
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constInterface, "ETHERNET");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constPortNumber, "9100");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constUnits, "Inches");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constLabelLength, "800");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER", constPageWidth, "400");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constDarkness ,"0");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constPollingInterval ,"1");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER","EnableAuditLog" ,"OFF");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constPrintSpeed ,"2");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constOrientation ,"Off");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constMirrorImage ,"Off");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constIsCutterEquipped ,"No");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constOperationMode ,"Tear Off");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constLabelHomeLeft ,"10");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constLabelHomeTop ,"10");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constMediaType ,"Direct");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER","trackingmode" ,"Continuous");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constDPI ,"203");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constDefaulFontSize ,"28");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constDefaulFont ,"0");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constIsCutterEquipped,"No");
                objRALREVEXConfig.WriteProperty("PRINTMANAGER",constRecLinesToPaperCut ,"4");
            }
            catch (Exception e)
            {
                // Any failure goes back to the caller. In DeviceManager_Load this call sits inside
                // the XML-loading try block, so its catch shows the message and ends the
                // application.
                throw e;
            }
        }
        #endregion

        #region LOAD NAMES

        /// <summary>
        /// Load device,serial port,parallel port and paper name informations to combobox controls
        /// </summary>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void DeviceManager_Load(object sender, System.EventArgs e)
        {
            // The outer try covers the registry reads and path building, which lie outside the two
            // inner try blocks. A failure there lands in the last catch, which picks its message
            // by checking which path is empty.
            try
            {
                // Resets the key-press flag. The label length and width key-press handlers set it
                // to true on every key they see.
                flagPressed = false;
                // Cancel starts disabled. Most change and selection handlers below enable it once
                // the user edits something.
                btnCancel.Enabled = false;

                int ret = 0;
                loadOccurred = 1;

                // OpenSubKey returns null when the key is absent, so the GetValue call that
                // follows then throws, and the outer catch reports the failure.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\POSfor.NET");
               
                // Any later write from objRALREVEXConfig goes to this file.
                targetFileName = key.GetValue("Configuration").ToString();
                

                // The default (unnamed) value of this key is read as the install folder. Both
                // RALREVEXPrinters.xml and default.xml are expected to be in that folder.
                Microsoft.Win32.RegistryKey Printerkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\FendaVel");
                // Both XML paths are joined onto the same folder value. A registry change there
                // moves both files together.
                zposprinterName = Path.Combine(Printerkey.GetValue(string.Empty).ToString(), "RALREVEXPrinters.xml");
                defaultvalues = Path.Combine(Printerkey.GetValue(string.Empty).ToString(), "default.xml");
                
                // Clears the tree so that it holds only the root node built below and what
                // UpdateTree adds under it.
                tvListDevice.Nodes.Clear();

                #region LOADING XML

                try
                {
                    #region READING POS DEVICES AND SETTING IN CONFIGURATION FILE

                    ret = objReadPrinterNames.LoadXml(zposprinterName);
                    if (ret < 0)
                        TerminateApplication();

                    // The count sizes the array that GetDeviceNames fills in place. The combo box
                    // then gets one item per slot, in the order returned.
                    int noOfDevices = objReadPrinterNames.GetNumberofPrinters();

                    string[] deviceNames = new string[noOfDevices];					

                    objReadPrinterNames.GetDeviceNames(deviceNames);

                    cmbDeviceName.Items.Clear();
                    for (int i = 0; i < noOfDevices; i++)
                    {
                        cmbDeviceName.Items.Add(deviceNames[i]);
                    }

                    ret = objRALREVEXConfig.LoadXml(targetFileName);
                    if (ret < 0)
                        TerminateApplication();

                    // Seeds defaults only when fewer than two service objects are present. For
                    // example, a configuration with none gets ZPLSO, CPCLSO and the PRINTMANAGER
                    // device. One with two or more is left as loaded.
                    int getNoDevices = objRALREVEXConfig.GetNumberofSO();

                    if (getNoDevices < 2)
                        WriteToConfigurationFile();

                    #endregion

                    #region READING PORT NAMES

                    // The two counts are read first, and then GetAvailablePorts is called with an
                    // empty string. The loops below use the enumerator's spCount and
                    // noParallelPorts fields, not the two returned counts.
                    PortEnumerator penumr = new PortEnumerator();

                    int serialPortsCount = 0; 
                    int parallelPortsCount = 0; 

                    serialPortsCount = penumr.GetNoOfSerialPort();
                    parallelPortsCount = penumr.GetNoOfParallalPort();

                    penumr.GetAvailablePorts(string.Empty); 

                    for (int k = 0; k < penumr.spCount; k++)
                    {
                        // Serial items take their numbers from serialPortArray. An entry of 3
                        // becomes "COM3", so numbering gaps in the hardware carry into the list.
                        cmbPortName.Items.Add("COM" + penumr.serialPortArray[k]);
                    }

                    for (int j = 0; j < penumr.noParallelPorts; j++)
                    {
                        // Parallel names are numbered from one by position, not read from the
                        // hardware. A noParallelPorts of 2 gives "LPT1" and "LPT2".
                        cmbParallelPortName.Items.Add("LPT" + (j + 1));
                    }
                    
                    #endregion

                }
                catch (Exception ex)
                {
                    // A failure reading either XML file or enumerating ports is shown with a fixed
                    // suffix, and then the application is ended.
                    DisplayError(ex.Message.ToString() + "\nError in loading Device Manager application.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TerminateApplication();
                }

                #endregion

                #region UPDATION OF TREE

                try
                {
                    // The root node's text must stay equal to the string cntDropDownMenu_Popup
                    // compares against. That comparison is what hides both Add and Delete when the
                    // root is selected.
                    treeNode = new TreeNode("Zebra OPOS Printer");
                    tvListDevice.Nodes.Add(treeNode);

                    this.UpdateTree();

                    // The form opens in modify mode. AddPrinter switches these captions to the Add
                    // wording and the button to "Apply".
                    btnApply.Text = "Update";
                    grpPOSDevice.Text = "Modify Zebra OPOS Printer Information";
                    grpConfigSettings.Text = "Modify Configuration Settings Information";
                    this.UpdateAllView();
                    this.chkCmbCharacterSet.Items.Clear();
                    // Each character set becomes a checkable item whose value is its index in
                    // charSet. For example, the third entry is stored with value 2.
                    for (int i = 0; i < charSet.Length; i++)
                    {
                        CheckComboBoxItem.CCBoxItem item = new CheckComboBoxItem.CCBoxItem(charSet[i], i);
                        chkCmbCharacterSet.Items.Add(item);
                    }

                    // The list shows at most five rows at a time, displays each item's Name, and
                    // joins the checked values with commas.
                    chkCmbCharacterSet.MaxDropDownItems = 5;
                    chkCmbCharacterSet.DisplayMember = "Name";
                    chkCmbCharacterSet.ValueSeparator = ",";
                }

                #endregion

                #region ERROR HANDLING

                catch (Exception ex)
                {
                    DisplayError(ex.Message.ToString() + "\nError in loading Device Manager application.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TerminateApplication();
                }

                #endregion
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                ex.ToString();
                // The message is chosen in order: an empty printer-list path is reported first,
                // then an empty defaults path, and otherwise a general XML error. Every branch
                // ends the application.
                if (zposprinterName.Trim().Length == 0)
                {
                    string RALREVEXPrinters = "RALREVEXPrinters.xml";
                    DisplayError("Path given for " + (RALREVEXPrinters) + " is invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (defaultvalues.Trim().Length == 0)
                {
                    string Default = "Default.xml";
                    DisplayError("Path given for " + (Default) + " is invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    DisplayError("Error in loading xml file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                TerminateApplication();
            }

            #endregion
        }

        #endregion

        #region LIST BOX INDEX CHANGED

        /// <summary>
        /// List box index changed event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="sender">sender as object</param>
        /// <param name="e">e as EventArgs</param>
        private void lstSelectedPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(lstSelectedPrinter, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;

                // Copies the hardware path and ID stored at the selected index. When SelectedIndex
                // is -1 or not below deviceCount, nothing matches, so both fields keep their
                // earlier values. For example, index 2 with deviceCount 5 takes
                // hardwarePathArray[2] and hardwareIDArray[2].
                for (int i = 0; i < deviceCount; i++)
                {
                    if (lstSelectedPrinter.SelectedIndex == i)
                    {
                        hardwarePath = hardwarePathArray[i];
                        hardwareID = hardwareIDArray[i];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region VALIDATIONS

        /// <summary>
        /// Label Length key press validation
        /// </summary>
        /// <param name="e">e as KeyPressEventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void txtLabelLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                int countDecimal = 0; 
                if (txtLabelLength.Text != string.Empty)
                {
                    string strText = txtLabelLength.Text;
                    // Counts the dots already in the text by the drop in length when they are
                    // removed. "12.5" has length 4 and "125" has length 3, so the count is 1.
                    countDecimal = strText.Length - strText.Replace(".", "").Length;
                }
                // Set on every key press, including keys rejected below.
                flagPressed = true;
                // Units at indexes 0, 2 and 3 allow one decimal point, and index 1 allows whole
                // numbers only. Any other index, such as -1 with nothing selected, applies no
                // filter, so every key is accepted.
                if ((cmbUnits.SelectedIndex == 0) || (cmbUnits.SelectedIndex == 2)||(cmbUnits.SelectedIndex ==3))
                {
                    // Character 8 is backspace. Setting Handled keeps the rejected character out
                    // of the box, and the form switches to tab 2 so the field is visible.
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                        tabctrlMain.SelectedIndex = 2;
                        txtLabelLength.Focus();
                        return;
                    }
                    else if (countDecimal >= 1 && e.KeyChar == '.')
                    {
                        e.Handled=true;
                        tabctrlMain.SelectedIndex = 2;
                        dmErrorProvider.SetError(txtLabelLength, "Invalid " + lblLength.Text);
                        lblErrorMsg.Text = "Invalid " + lblLength.Text;
                        txtLabelLength.Focus();
                        return;
                    }
                }
                else if (cmbUnits.SelectedIndex == 1)
                {
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                        tabctrlMain.SelectedIndex = 2;
                        txtLabelLength.Focus();
                        return;
                    }
                }
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Page Width key press validation
        /// </summary>
        /// <param name="e">e as KeyPressEventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void txtPageWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                int countDecimal = 0; ;
                if (txtPageWidth.Text != string.Empty)
                {
                    string strText = txtPageWidth.Text;
                    // Follows the same dot-counting and units rules as txtLabelLength_KeyPress.
                    // The only difference is that the error text here is fixed.
                    countDecimal = strText.Length - strText.Replace(".", "").Length;
                }
                flagPressed = true;
                if ((cmbUnits.SelectedIndex == 0) || (cmbUnits.SelectedIndex == 2)||(cmbUnits.SelectedIndex ==3))
                {
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                        tabctrlMain.SelectedIndex = 2;
                        txtPageWidth.Focus();
                        return;
                    }
                    else if (countDecimal >= 1 && e.KeyChar == '.')
                    {
                        e.Handled = true;
                        tabctrlMain.SelectedIndex = 2;
                        dmErrorProvider.SetError(txtPageWidth, "Invalid Label Width");
                        lblErrorMsg.Text = "Invalid Label Width";
                        txtPageWidth.Focus();
                        return;
                    }
                }
                else if (cmbUnits.SelectedIndex == 1)
                {
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                        tabctrlMain.SelectedIndex = 2;
                        txtPageWidth.Focus();
                        return;
                    }
                }
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Port Number key press validation
        /// </summary>
        /// <param name="e">e as KeyPressEventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void txtPortNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Port number accepts digits and backspace only. Rejected keys bring the user to
                // tab 1, where the field lives.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                {
                    e.Handled = true;
                    tabctrlMain.SelectedIndex = 1;
                    txtPortNumber.Focus();
                    return;
                }
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Port Number Text changed event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void txtPortNumber_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Any edit clears the field's error mark and the status message, and enables
                // Cancel.
                dmErrorProvider.SetError(txtPortNumber, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        #endregion

        #region MENU OPERATIONS

        /// <summary>
        /// Delete POS device option selected shortcut menu item event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblErrorMsg.Text = string.Empty;
                // The status line is cleared first so that DeletePrinter's own message, or an
                // exception shown below, is the only text left.
                DeletePrinter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Add POS device option selected shortcut menu item event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void mnuAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblErrorMsg.Text = string.Empty;

                // Controls are enabled before any value is loaded into them, and the port type
                // list is set to index 4. That list therefore needs at least five entries, or
                // setting the index throws.
                EnableControls();

                cmbPortType.SelectedIndex = 4;

                // Set the Cancel Button always enabled
                btnCancel.Enabled = true;

                // Load values
                LoadValues();

                // The service object follows the selected node only when that node is one of the
                // two language nodes. Otherwise serviceObjectName keeps whatever an earlier
                // handler set. With no node selected, reading SelectedNode.Text throws, and the
                // error is shown below.
                if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                    serviceObjectName = constZPLPrinter.Trim();
                else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                    serviceObjectName = constCPCLPrinter.Trim();
                
                // When no service object is known, the CPCL models are listed, but
                // serviceObjectName itself stays empty. Clearing temp affects only this local
                // copy.
                string temp = serviceObjectName;
                if( temp.Trim().Length==0 )
                {
                    temp = "CPCLSO".Trim();
                    LoadDeviceNames(temp);
                    temp = string.Empty;
                }
                else
                {
                    // Load device names based on the language
                    LoadDeviceNames(serviceObjectName);
                }

                // The model list was just cleared, so moving from -1 to 0 raises
                // cmbDeviceName_SelectedIndexChanged. That handler sets serviceObjectName from the
                // model's language, and it runs while flagKiosk still holds its previous value.
                if (cmbDeviceName.Items.Count > 0)
                    // Set First device drop down default selection
                    cmbDeviceName.SelectedIndex = 0;

                // Add new POS device
                AddPrinter();

                // A fourth tab, shown for kiosk settings, is removed so that a new device starts
                // without it: as for a model that is not a kiosk, the non-kiosk lists are put back
                // and the kiosk flag is cleared, so that the next model chosen gets its own settings.
                LoadKioskProperties();
                flagKiosk = false;

                tabctrlMain.SelectedIndex = 0;
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                // A FileNotFoundException is dropped silently, and any other error is shown in a
                // message box.
                if (!(ex is FileNotFoundException))
                    MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Hides the error provider
        /// </summary>
        /// <returns>returns void</returns>
        private void HideErrorProvider()
        {
            try
            {
                // Clears the error mark from every input control on all tabs, and clears the
                // status text. Callers use it to reset the form's validation state in one call.
                dmErrorProvider.SetError(cmbDeviceName, string.Empty);
                dmErrorProvider.SetError(txtLogicalName, string.Empty);
                dmErrorProvider.SetError(cmbPortType, string.Empty);
                dmErrorProvider.SetError(cmbPortName, string.Empty);
                dmErrorProvider.SetError(cmbBitsPerSec, string.Empty);
                dmErrorProvider.SetError(cmbDataBits, string.Empty);
                dmErrorProvider.SetError(cmbStopBits, string.Empty);
                dmErrorProvider.SetError(cmbParity, string.Empty);
                dmErrorProvider.SetError(cmbFlowCtrl, string.Empty);
                dmErrorProvider.SetError(cmbIPAddress, string.Empty);
                dmErrorProvider.SetError(txtPortNumber, string.Empty);
                dmErrorProvider.SetError(txtDNSName, string.Empty);
                dmErrorProvider.SetError(txtParOutBufSize, string.Empty);
                dmErrorProvider.SetError(lstSelectedPrinter, string.Empty);
                dmErrorProvider.SetError(cmbMediaType, string.Empty);
                dmErrorProvider.SetError(cmbMode, string.Empty);
                dmErrorProvider.SetError(cmbOperationMode, string.Empty);
                dmErrorProvider.SetError(cmbUnits, string.Empty);
                dmErrorProvider.SetError(cmbIPAddress, string.Empty);

                dmErrorProvider.SetError(txtLabelLength, string.Empty);
                dmErrorProvider.SetError(txtLabelHomeTop, string.Empty);
                dmErrorProvider.SetError(txtPageWidth, string.Empty);
                dmErrorProvider.SetError(txtLabelHomeLeft, string.Empty);
                dmErrorProvider.SetError(cmbPrintSpeed, string.Empty);
                dmErrorProvider.SetError(txtDarkness, string.Empty);
                dmErrorProvider.SetError(txtPollingInterval, string.Empty);
                lblErrorMsg.Text = string.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Load device names based on the language specified
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="languageName" type="string">Specifies the language name</param>
        private void LoadDeviceNames(string languageName)
        {
            try
            {
                // Service object names are turned into language names by removing every "SO", so
                // "ZPLSO" becomes "ZPL". The returned array may hold null slots, and these are
                // skipped.
                string[] noOfDevices = objReadPrinterNames.GetDeviceNamesForPrinters(languageName.Replace("SO",string.Empty));

                // The list is cleared first so it holds only the requested language's models.
                cmbDeviceName.Items.Clear();
                for (int i = 0; i < noOfDevices.Length; i++)
                {
                    if (noOfDevices[i] != null)
                        cmbDeviceName.Items.Add(noOfDevices[i]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Enable and show POS device setup controls for new POS device to setup
        /// </summary>
        /// <returns>returns void</returns>
        private void AddPrinter()
        {
            try
            {
                // Switches the form to add mode. It resets the captions, empties the
                // selected-printer list, clears the logical name and starts with Apply disabled.
                tabctrlMain.SelectedIndex = 0;

                grpPOSDevice.Text = "Add Zebra OPOS Printer Information";
                grpConfigSettings.Text = "Add Configuration Settings Information";

                lstSelectedPrinter.Items.Clear();

                btnApply.Text = "Apply";
                //Set commonButtonConfig to true
                general = true;

                btnApply.Enabled = false;

                // Turns off the second toolbar button while a new device is being entered.
                tbPOSPrinter.Buttons[1].Enabled = false;

                txtLogicalName.Text = string.Empty;
                cmbDeviceName.Focus();

                // Records the unit text shown at the moment adding starts.
                units = cmbUnits.Text.ToString().Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delete POS device
        /// </summary>
        /// <returns>returns void</returns>
        private void DeletePrinter()
        {
            string result = string.Empty;
            try
            {
                // With no node selected, this line throws, and mnuDelete_Click shows the error.
                deviceNameModifiable = tvListDevice.SelectedNode.Text;

                // Both sides are upper-cased and trimmed, so "printmanager" or " PrintManager " is
                // also refused. The controls are disabled and nothing is deleted.
                if (deviceNameModifiable.ToUpper().Trim() == "PRINTMANAGER".ToUpper().Trim())
                {
                    DisableControls();
                    btnApply.Enabled = false;
                    MessageBox.Show("PRINTMANAGER cannot be deleted", "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                    return;
                }

                DialogResult dResult = MessageBox.Show("Are you sure you want to delete '" + deviceNameModifiable + "' ?", "Zebra OPOS Device Manager " + version, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dResult == DialogResult.Yes)
                {
                    // The device is removed from the configuration first. Its result is then
                    // passed to UpdatedTree together with the operation name "Delete" and the
                    // deviceName field.
                    result = objRALREVEXConfig.DeleteDevice(deviceNameModifiable);

                    UpdatedTree(result, deviceNameModifiable, "Delete", deviceName);

                    lblErrorMsg.Text = "Zebra OPOS Printer '" + deviceNameModifiable + "' deleted ";
                }
                else
                    return;

                // The registry subkey is removed only after a Yes answer, because a No answer
                // returns before reaching this line.
                DeleteSubKey(deviceNameModifiable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Popup event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void cntDropDownMenu_Popup(object sender, System.EventArgs e)
        {
            try
            {
                tvListDevice.MouseDown += new MouseEventHandler(tvListDevice_MouseDown);

                // There are four cases. With no selection, or with the root node (matched ignoring
                // case), both items are hidden. A node whose trimmed text equals a language
                // constant exactly shows only Add. Any other node, meaning a device, shows only
                // Delete.
                if (tvListDevice.SelectedNode != null)
                {
                    string language = tvListDevice.SelectedNode.Text.ToString().Trim();
                    if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim())
                    {
                        mnuAdd.Visible = false;
                        mnuDelete.Visible = false;
                    }
                    else if ((language == constZPLPrinter && tvListDevice.SelectedNode.Text != string.Empty) || (language == constCPCLPrinter && tvListDevice.SelectedNode.Text != string.Empty))
                    {
                        mnuAdd.Visible = true;
                        mnuAdd.Enabled = true;
                        mnuDelete.Visible = false;
                    }
                    else
                    {
                        mnuAdd.Visible = false;
                        mnuDelete.Visible = true;
                        mnuDelete.Enabled = true;
                    }
                }
                else
                {
                    mnuAdd.Visible = false;
                    mnuDelete.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region SET POS DEVICE PROPERTIES

        /// <summary>
        /// Set POS device properties according to printer language type
        /// </summary>
        /// <param name="printerLanguage" type="string">Specifies the printer Language type of the POS device</param>
        /// <returns>returns void</returns>
        private void SetPrinterProperties(string printerLanguage)
        {
            try
            {
                string language = printerLanguage;
                // ZPL enables mirror image and hides and disables Notify. CPCL disables mirror
                // image and shows Notify. Any other language string leaves every control as it
                // was.
                if (language == constZPLPrinter)
                {
                    chkMirrorImage.Enabled = true;
                    chkEnableAuditLog.Enabled = true;
                    chkIsCutterEquipped.Enabled = true;
                    chkNotify.Visible = false;
                    chkNotify.Enabled = false;
                    cmbOperationMode.Enabled = true;
                }
                else if (language == constCPCLPrinter)
                {
                    chkMirrorImage.Enabled = false;
                    chkEnableAuditLog.Enabled = true;
                    chkIsCutterEquipped.Enabled = true;
                    chkNotify.Visible = true;
                    // Notify is enabled only when the cutter is checked, the operation mode is
                    // Tear Off and the mode is not Continuous, all compared ignoring case. For
                    // example, cutter checked with Tear Off and mode "Continuous" does not enable
                    // it.
                    if (chkIsCutterEquipped.Checked && cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim() && cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())  
                    {
                        chkNotify.Enabled = true;
                    }                    
                    cmbOperationMode.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region  LOGICALNAME WINDOW CHANGED EVENTS

        /// <summary>
        /// Device name index changed event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void cmbDeviceName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string printerName = cmbDeviceName.Text.ToString();
                // The language is looked up once for the control states and again for
                // serviceObjectName. Both calls use the same model text.
                SetPrinterProperties(objReadPrinterNames.GetPrinterLanguage(printerName));
                serviceObjectName = objReadPrinterNames.GetPrinterLanguage(printerName);
                dmErrorProvider.SetError(cmbDeviceName, string.Empty);
                lblErrorMsg.Text = string.Empty;
                // A new model clears the stored hardware path and ID, so a port picked for the
                // previous model is not carried over.
                hardwarePath = string.Empty;
                hardwareID = string.Empty;
                btnCancel.Enabled = true;

                // With four tabs, the fourth one (index 3) is removed before the settings are
                // reset. It is added back only through ShowKioskSettings below.
                if (tabctrlMain.TabPages.Count == 4)
                {
                    tabctrlMain.TabPages.RemoveAt(3);
                    tabctrlMain.Refresh();
                }

                // Next stays disabled unless the kiosk branch below turns it on.
                this.btnNextConfig.Enabled = false;

                chkIsCutterEquipped.Enabled = true;
                // Each model change starts with the cutter option enabled and unchecked.
                chkIsCutterEquipped.Checked = false;

                // For a kiosk model, the kiosk settings are shown, then reset to their defaults,
                // and Next is enabled to reach them.
                if (flagKiosk)
                {
                    ShowKioskSettings();
                    ResetKioskProperties();
                    this.btnNextConfig.Enabled = true;
                }
                // A model chosen after a kiosk model, with or without the kiosk tab shown, gets the
                // operation list of its own mode in place of the kiosk one.
                else if (cmbOperationMode.Items.Contains(operationKiosk))
                    cmbMode_SelectedIndexChanged(cmbMode, EventArgs.Empty);

                // Returns to the first tab and keeps focus on the model list.
                tabctrlMain.SelectedIndex = 0;
                cmbDeviceName.Focus();
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        #endregion

        #region IP ADDRESS SEARCH, VALIDATIONS

        /// <summary>
        /// IP search button click
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void btnIPSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shows a wait cursor and a message during the search. The finally block restores
                // both, even when the search fails.
                this.Cursor = Cursors.WaitCursor;	

                lblIPSearch.Visible  = true;
                lblIPSearch.Text = "Please Wait...";
                // Refresh paints the label right away, before the search blocks the form.
                lblIPSearch.Refresh();
                
                btnCancel.Enabled = true; 
                cmbIPAddress.Items.Clear();
                cmbIPAddress.Text = string.Empty;

                EthernetSearch ethSearchReload = new EthernetSearch();
                EthernetSearch EthSearch = new EthernetSearch();

                // Runs two passes with separate searchers: pass 0 asks GetNoOfPrinter(1) and pass
                // 1 asks GetNoOfPrinter(2). Each pass sizes its arrays from the returned count,
                // and GetIPInfo then fills them.
                for (int caller = 0; caller < 2; caller++)
                {
                	int Printers;
                    
                    if (caller == 0)
                        Printers = ethSearchReload.GetNoOfPrinter(1);
                    else
                        Printers = EthSearch.GetNoOfPrinter(2);

                    string[] IPaddress = new string[Printers];
                    string[] hostName = new string[Printers];

                    if (caller == 0)
                        ethSearchReload.GetIPInfo(IPaddress, hostName);

                    if (caller == 1)
                        EthSearch.GetIPInfo(IPaddress, hostName);

                    System.Array.Sort(IPaddress);

                    for (int i = 0; i < Printers; i++)
                    {
                        // An address is added only if no existing item, including items from the
                        // first pass, has the same text. Each address therefore appears once.
                        int i_Count = cmbIPAddress.Items.Count;
                        int repeat = 0;
                        for (int j = 0; j < i_Count; j++)
                        {
                            if (cmbIPAddress.Items[j].ToString() == IPaddress[i])
                                repeat = 1;
                        }
                        if (repeat == 0)
                        {
                            try
                            {
                                // Parse is used only as a check. A string that is not an IP
                                // address throws, the empty catch skips it, and the next address
                                // is tried.
                                System.Net.IPAddress ipAddr = System.Net.IPAddress.Parse(IPaddress[i]);
                                cmbIPAddress.Items.Add(IPaddress[i]);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // Selects the first address found, so the combo box shows a value after the
                // search.
                if (cmbIPAddress.Items.Count > 0)
                    cmbIPAddress.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                lblIPSearch.Text = string.Empty;
                // Runs even after an exception. An empty list always leaves the "not found"
                // message and error mark, and a non-empty list clears them.
                if (cmbIPAddress.Items.Count == 0)
                {
                    lblErrorMsg.Text = "Zebra OPOS Printer not found";
                    dmErrorProvider.SetError(cmbIPAddress, "Zebra OPOS Printer not found");
                }
                else
                {
                    lblErrorMsg.Text = string.Empty;
                    dmErrorProvider.SetError(cmbIPAddress, string.Empty);
                }
            }
        }

        /// <summary>
        /// IP address key press validation
        /// </summary>
        /// <param name="e">e as KeyPressEventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void cmbIPAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, dots and backspace only. Any rejected key switches to tab 1 and
                // refocuses the address box.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 8)
                {
                    e.Handled = true;
                    tabctrlMain.SelectedIndex = 1;
                    cmbIPAddress.Focus();
                    return;
                }
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Logical name validation
        /// </summary>
        /// <param name="e">e as KeyPressEventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void txtLogicalName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Marked as changed on every key, including keys rejected below.
                logicalNameChange = true;
                // Allows letters, digits, backspace, space, underscore and hyphen.
                // char.IsLetterOrDigit also accepts non-Latin letters and digits.
                if (!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != ' ' && e.KeyChar != '_' && e.KeyChar != '-')
                {
                    e.Handled = true;
                    tabctrlMain.SelectedIndex = 0;
                    txtLogicalName.Focus();
                    return;
                }
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Logical name text changed event handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param> 
        private void txtLogicalName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Typing clears the logical name's error mark and the status message, and enables
                // Cancel.
                dmErrorProvider.SetError(txtLogicalName, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Label length text changed handler
        /// </summary>
        /// <returns>returns void</returns>
        /// <param name="e">e as EventArgs</param>
        /// <param name="sender">sender as object</param>
        private void txtLabelLength_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Any edit clears the label length error set by its key-press handler, and enables
                // Cancel.
                dmErrorProvider.SetError(txtLabelLength, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        /// <summary>
        /// Darkness key press validation
        /// </summary>
        /// <param name="e">e as KeyPressEventArgs</param>
        /// <param name="sender">sender as object</param>
        /// <returns>returns void</returns>
        private void txtDarkness_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // A space is refused quietly, with no error message. It is tested first because
                // the check below would otherwise flag it as invalid.
                if (e.KeyChar == ' ')
                {
                    e.Handled = true;
                    tabctrlMain.SelectedIndex = 2;
                    txtDarkness.Focus();
                    btnCancel.Enabled = true;
                    return;
                }
                // Allows digits, backspace and '-'. Any other key is refused and shows "Invalid
                // Darkness" on the field and in the status line.
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '-')
                {
                    e.Handled = true;
                    tabctrlMain.SelectedIndex = 2;
                    dmErrorProvider.SetError(txtDarkness, "Invalid Darkness");
                    lblErrorMsg.Text = "Invalid Darkness";
                    txtDarkness.Focus();
                    btnCancel.Enabled = true;
                    return;
                }
            }

            #region ERROR HANDLING

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #endregion
        }

        #endregion
    }
}
