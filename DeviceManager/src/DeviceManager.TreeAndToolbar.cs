/*
 * Builds and maintains this form's two tree views and drives its toolbar and port-type selector.
 * UpdateTree rebuilds the printer tree from objRALREVEXConfig, with service objects as parent
 * nodes and devices as their children. UpdatedTree then patches a single node after an insert,
 * rename or delete, relying on the treeNodePrinter array that the full rebuild left behind. The
 * toolbar handler switches between the printer view and a font view. GetFontXML and LoadFontXml
 * read a font file found through the registry into the shared xmlFontDoc field and a DataSet,
 * which LoadFontTree turns into nodes.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace DeviceManager
{
    public partial class DeviceManager : Form
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Returns every running process with this executable name, and the list includes the
            // current process, so a count of one means no other copy is running.
            Process[] procList = Process.GetProcessesByName("DeviceManager");
            // When another copy is already running the method returns without creating the form,
            // so only one window of the application can exist at a time.
            if (procList.Length <= 1)
            {
                Application.Run(new DeviceManager());
            }
        }

        /// <summary>
        /// this method updates the treeview based on quick action add
        /// </summary>
        private void UpdateTree()
        {
            int numberOfServiceObjects;
            int numberOfDevices;
            try
            {
                // Clears the root node's children first, so repeated calls rebuild the tree from
                // scratch and never accumulate duplicate printer or device nodes.
                treeNode.Nodes.Clear();
                numberOfServiceObjects = objRALREVEXConfig.GetNumberofSO();
                // With no service objects there is nothing to show, so the input fields are reset
                // and the port type goes back to index 0, which the port-type handler treats as
                // Bluetooth.
                if (numberOfServiceObjects == 0)
                {
                    ClearFields();
                    cmbPortType.SelectedIndex = 0;
                    return;
                }
                // The treeNodePrinter field is rebuilt here and kept after the method ends;
                // UpdatedTree later walks this same array to find the parent node for an inserted,
                // renamed or deleted device.
                treeNodePrinter = new TreeNode[numberOfServiceObjects];
                printerTypeNames = new string[numberOfServiceObjects];
                objRALREVEXConfig.GetPrinterNames(printerTypeNames);
                for (int i = 0; i < numberOfServiceObjects; i++)
                {
                    // Removes every "SO" from the service object name, so "ZPLSO" becomes "ZPL"
                    // before it is compared with constZPLPrinter and constCPCLPrinter, ignoring
                    // case and surrounding spaces.
                    treeNodePrinter[i] = new TreeNode(printerTypeNames[i].Replace("SO", ""));
                    // Only service objects matching one of the two printer constants are attached
                    // under the root; any other name still gets an array entry but never appears
                    // in the tree.
                    if (treeNodePrinter[i].Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                    {
                        treeNodePrinter[i].ImageIndex = 1;
                        treeNodePrinter[i].SelectedImageIndex = 1;
                        treeNode.Nodes.Add(treeNodePrinter[i]);
                        treeNode.Expand();
                    }
                    else if (treeNodePrinter[i].Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                    {
                        treeNodePrinter[i].ImageIndex = 2;
                        treeNodePrinter[i].SelectedImageIndex = 2;
                        treeNode.Nodes.Add(treeNodePrinter[i]);
                        treeNode.Expand();
                    }

                }
                
                // Device data comes back as three arrays that share one index, so deviceNames[i],
                // modelNames[i] and serviceNames[i] all describe the same device.
                numberOfDevices = objRALREVEXConfig.GetNumberofDevices();
                if (numberOfDevices == 0)
                {
                    ClearFields();
                    cmbPortType.SelectedIndex = 0;
                    return;
                }
                string[] deviceNames = new string[numberOfDevices];
                string[] modelNames = new string[numberOfDevices];
                string[] serviceNames = new string[numberOfDevices];
                deviceNames = objRALREVEXConfig.GetLogicalName(deviceNames);
                modelNames = objRALREVEXConfig.GetModelName(modelNames);
                serviceNames = objRALREVEXConfig.GetDeviceTypes(serviceNames);

                // The device at index 0 is selected as a default; a later device whose name equals
                // the deviceName field replaces that selection, so the previously chosen device
                // stays highlighted after a rebuild.
                for (int i = 0; i < numberOfDevices; i++)
                {
                    //Do not list PrintManager as Device in Device Manager.
                    if (deviceNames[i].ToUpper().Trim() == "PRINTMANAGER".ToUpper().Trim())
                    {
                        continue;
                    }

                    // A device is placed under every printer node whose text matches the constant
                    // for its service type, ZPLSO or CPCLSO; a device with any other service type
                    // is not attached anywhere.
                    TreeNode node = new TreeNode(deviceNames[i]);
                    if (serviceNames[i].ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
                    {
                        node.ImageIndex = 3;
                        node.SelectedImageIndex = 3;
                        for (int i1 = treeNodePrinter.Length, j = 0; j < i1; j++)
                        {
                            if (treeNodePrinter[j].Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                            {
                                treeNodePrinter[j].Nodes.Add(node);
                                treeNodePrinter[j].Expand();
                            }
                        }
                        if (deviceName.ToUpper().Trim() == node.Text.Trim().ToUpper().Trim())
                        {
                            tvListDevice.SelectedNode = node;
                        }
                    }
                    else if (serviceNames[i].ToUpper().Trim() == "CPCLSO".ToUpper().Trim())
                    {
                        node.ImageIndex = 4;
                        node.SelectedImageIndex = 4;
                        for (int i2 = treeNodePrinter.Length, j = 0; j < i2; j++)
                        {
                            if (treeNodePrinter[j].Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                            {
                                treeNodePrinter[j].Nodes.Add(node);
                                treeNodePrinter[j].Expand();
                            }
                        }
                        if (deviceName.ToUpper().Trim() == node.Text.ToUpper().Trim())
                        {
                            tvListDevice.SelectedNode = node;
                        }
                    }
                    // Skipped devices never reach this check, because the continue above jumps
                    // past it; if the PRINTMANAGER entry sits at index 0, no default selection is
                    // made here.
                    if (i == 0)
                    {
                        tvListDevice.SelectedNode = node;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// this method updates the treeview based on printerEntries.xml
        /// </summary>
        /// <param name="serviceObjectName"></param>
        /// <param name="deviceName"></param>
        /// <param name="action"></param>
        private void UpdatedTree(string serviceObjectName, string deviceName, string action, string deviceNamemodifiable)
        {
            try
            {
                // The new node is only attached for an "Insert" action; for "Update" and other
                // actions it is used just as a fallback selection target.
                TreeNode node = new TreeNode(deviceName);
               
                // The service object name picks the branch: "ZPLSO" works on the ZPL printer node
                // and "CPCLSO" on the CPCL one, comparing names case-insensitively after trimming.
                if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
                {
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    for (int j = treeNodePrinter.Length, i = 0; i < j; i++)
                    {
                        if (treeNodePrinter[i].Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                        {
                            // Any action other than "Insert" or "Update" is treated as a delete of
                            // the child whose text matches deviceName, so the "Delete" string used
                            // by the toolbar handler falls into the removal branch.
                            if (action.ToUpper().Trim() == "Insert".ToUpper().Trim())
                            {
                                treeNodePrinter[i].Nodes.Add(node);
                            }
                            else
                            {
                                // The loop bound k is read once before iterating; every rename or
                                // removal returns immediately, so the collection never shrinks
                                // while the loop is still indexing into it.
                                for (int k = treeNodePrinter[i].Nodes.Count, aa = 0; aa < k; aa++)
                                {
                                   
                                    if (action.ToUpper().Trim() == "Update".ToUpper().Trim())
                                    {
                                        if (treeNodePrinter[i].Nodes[aa].Text.ToUpper().Trim() == deviceName.ToUpper().Trim())
                                        {
                                            // Renames the existing node in place to
                                            // deviceNamemodifiable instead of replacing it, so the
                                            // node keeps its position and image under the printer.
                                            treeNodePrinter[i].Nodes[aa].Text = deviceNamemodifiable;
                                            // The updateConfirmed field decides which node is
                                            // selected: the renamed node when it is set, otherwise
                                            // the freshly built node.
                                            if (updateConfirmed)
                                            {
                                                tvListDevice.SelectedNode = treeNodePrinter[i].Nodes[aa];
                                            }
                                            else 
                                            {
                                                tvListDevice.SelectedNode = node;
                                            }
                                            tvListDevice.Focus();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (treeNodePrinter[i].Nodes[aa].Text.ToUpper().Trim() == deviceName.ToUpper().Trim())
                                        {
                                            // Removal returns straight away, so the expand and
                                            // final selection steps below run only for inserts and
                                            // for updates that found no matching child.
                                            treeNodePrinter[i].Nodes.Remove(treeNodePrinter[i].Nodes[aa]);
                                            return;
                                        }
                                    }
                                }
                            }
                            treeNodePrinter[i].Expand();
                        }
                    }
                    if (deviceName.ToUpper().Trim() == node.Text.ToUpper().Trim())
                    {
                        tvListDevice.SelectedNode = node;
                    }
                }
                else if (serviceObjectName.ToUpper().Trim() == "CPCLSO".ToUpper().Trim())
                {
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 4;
                    for (int j = treeNodePrinter.Length, i = 0; i < j; i++)
                    {
                        if (treeNodePrinter[i].Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                        {
                            if (action.ToUpper().Trim() == "Insert".ToUpper().Trim())
                            {
                                treeNodePrinter[i].Nodes.Add(node);
                            }
                            else
                            {
                                // In this CPCL branch the name is matched before the action is
                                // checked, the reverse of the ZPL branch; both orders reach the
                                // same rename or remove on the first matching child.
                                for (int k = treeNodePrinter[i].Nodes.Count, aa = 0; aa < k; aa++)
                                {
                                    if (treeNodePrinter[i].Nodes[aa].Text.ToUpper().Trim() == deviceName.ToUpper().Trim())
                                    {
                                        if (action.ToUpper().Trim() == "Update".ToUpper().Trim())
                                        {

                                            if (treeNodePrinter[i].Nodes[aa].Text.ToUpper().Trim() == deviceName.ToUpper().Trim())
                                            {
                                                treeNodePrinter[i].Nodes[aa].Text = deviceNamemodifiable;
                                                if (updateConfirmed)
                                                {
                                                    tvListDevice.SelectedNode = treeNodePrinter[i].Nodes[aa];
                                                }
                                                else
                                                {
                                                    tvListDevice.SelectedNode = node;
                                                }
                                                tvListDevice.Focus();
                                                return;
                                            }
                                        }
                                        else 
                                        {
                                            if (treeNodePrinter[i].Nodes[aa].Text.ToUpper().Trim() == deviceName.ToUpper().Trim())
                                            {
                                                treeNodePrinter[i].Nodes.Remove(treeNodePrinter[i].Nodes[aa]);
                                                return;
                                            }

                                        }
                                    }
                                }
                            }
                            treeNodePrinter[i].Expand();
                        }
                    }
                    if (deviceName.ToUpper().Trim() == node.Text.ToUpper().Trim())
                    {
                        tvListDevice.SelectedNode = node;
                    }
                }
                // Reached after an insert or when no child matched; it selects and focuses the new
                // node, overriding any selection made inside the branches above.
                tvListDevice.SelectedNode = node;
                tvListDevice.Focus();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        private void cmbPortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier validation error on the port-type box and the status label,
                // so a message from the previous interface does not linger after the user
                // switches.
                dmErrorProvider.SetError(cmbPortType, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;

                // Index 0 (Bluetooth) and index 3 (serial) both show grpSerial and differ only in
                // its caption, while indexes 1, 2 and 4 each show their own group box.
                switch (cmbPortType.SelectedIndex)
                {
                    case 0: //Bluetooth
                        grpSerial.Visible = true;
                        grpIP.Visible = false;
                        grpParallel.Visible = false;
                        grpUSBConfiguaration.Visible = false;
                        grpSerial.Text = "Bluetooth Configuration";
                        LoadValuesForInterfaceChange();
                        break;
                    case 1: //IP/WiFi
                        grpSerial.Visible = false;
                        grpIP.Visible = true;
                        grpParallel.Visible = false;
                        grpUSBConfiguaration.Visible = false;
                        grpIP.Text = "IP/WiFi Configuration";
                        LoadValuesForInterfaceChange();
                        break;
                    case 2: // Parallel
                        grpSerial.Visible = false;
                        grpIP.Visible = false;
                        grpParallel.Visible = true;
                        grpUSBConfiguaration.Visible = false;
                        grpParallel.Text = "Parallel Configuration";
                        LoadValuesForInterfaceChange();
                        break;
                    case 3:
                        grpSerial.Visible = true;
                        grpIP.Visible = false;
                        grpParallel.Visible = false;
                        grpUSBConfiguaration.Visible = false;
                        grpSerial.Text = "Serial Configuration";
                        LoadValuesForInterfaceChange();
                        break;

                    // Unlike the other interfaces, USB does not call LoadValuesForInterfaceChange,
                    // so its group is only made visible and captioned here.
                    case 4: // USB
                        grpUSBConfiguaration.Visible = true;
                        grpSerial.Visible = false;
                        grpIP.Visible = false;
                        grpParallel.Visible = false;
                        grpUSBConfiguaration.Text = "USB Configuration";
                        break;

                    default:
                        break;

                }
                // These lines run for every index, including unexpected ones that hit the default
                // case, so any port change enables Apply and marks the communication and general
                // settings as changed.
                btnApply.Enabled = true;
                    communication = true;
                    general = true;

            }
            catch (Exception ex)
            {
                // A FileNotFoundException is swallowed silently; every other exception is shown to
                // the user with the version in the title.
                if (!(ex is FileNotFoundException))
                {
                    MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Parses the text as a double using the current culture and rounds it to the nearest
        /// integer; Convert.ToInt32 rounds halves to even, so "2.7" gives 3, "2.5" gives 2 and
        /// "3.5" gives 4. Text that is not a number raises a FormatException, which is rethrown to
        /// the caller.
        /// </summary>
        private int ForRoundOff(string name)
        {
            try
            {
                string printerName = name.ToString().Trim();

                double value = Convert.ToDouble(printerName);
                int result = Convert.ToInt32(value);
                return result;
            }
            catch (Exception xe)
            {
                throw xe;
            }
        }

        /// <summary>
        /// Method to check whether the device with specified name is already existing or not
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns>true/false</returns>
        private bool IsAlreadyExists(string deviceName)
        {
            // Fetches every device name from the configuration and compares it with the given
            // name, ignoring case and surrounding spaces, so "Printer1 " matches "PRINTER1". With
            // zero devices the loop never runs and the method returns false.
            bool flagDeviceExists = false;
            try
            {
                int numDevices = objRALREVEXConfig.GetNumberofDevices();
                string[] deviceNames = new string[numDevices];
                objRALREVEXConfig.GetDeviceNames(deviceNames);
                for (int i = 0; i < numDevices; i++)
                {
                    if (deviceName.ToUpper().Trim() == deviceNames[i].ToUpper().Trim())
                    {
                        flagDeviceExists = true;
                        return flagDeviceExists;
                    }
                }
                return flagDeviceExists;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is invoked to disable all the controls while any printer device settings is cancelled.
        /// </summary>
        private void DisableControls()
        {
            try
            {
                // This method and EnableControls below touch the same eight controls, so a control
                // added to one should be added to the other to keep the pair symmetric.
                grpPOSDevice.Enabled = false;
                cmbPortType.Enabled = false;
                lblPortType.Enabled = false;
                grpUSBConfiguaration.Enabled = false;
                grpSerial.Enabled = false;
                grpParallel.Enabled = false;
                grpIP.Enabled = false;
                grpConfigSettings.Enabled = false;
            }
            catch (Exception dce)
            {
                throw dce;
            }
        }

        /// <summary>
        /// This method is used to enable all the disabled controls if it was disabled earlier
        /// </summary>
        private void EnableControls()
        {
            try
            {
                grpPOSDevice.Enabled = true;
                cmbPortType.Enabled = true;
                lblPortType.Enabled = true;
                grpUSBConfiguaration.Enabled = true;
                grpSerial.Enabled = true;
                grpParallel.Enabled = true;
                grpIP.Enabled = true;
                grpConfigSettings.Enabled = true;

            }
            catch (Exception ece)
            {
                throw ece;
            }
        }

        /// <summary>
        /// This method returns the Dataset with type face and font size for every printer mode(ZPL & CPCL)
        /// </summary>
        /// <returns></returns>
        private DataSet GetFontXML()
        {
            DataSet dsFontMappingInfo = new DataSet();
            try
            {
                // The path is read from the key's default value, because the empty-string name
                // passed to GetValue selects it, and Font.xml is expected in that folder.
                RegistryKey regPOSRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\POSfor.NET\ControlAssemblies");
                string POSforNETPath = regPOSRoot.GetValue(string.Empty).ToString();
                string xmlPath = Path.Combine(POSforNETPath, "Font.xml");
               
                // The same file is loaded twice: LoadFontXml fills the shared xmlFontDoc field
                // that LoadFontTree reads afterwards, and ReadXml builds the DataSet whose tables
                // become the font groups.
                LoadFontXml(xmlPath);
                // ReadXml infers one DataTable for each repeated element name, so each printer
                // mode in the file becomes a table whose rows are its fonts.
                dsFontMappingInfo.ReadXml(xmlPath);
                return dsFontMappingInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dsFontMappingInfo != null)
                    dsFontMappingInfo.Dispose();

            }
        }

        /// <summary>
        /// This method is loading the font TreeView with information
        /// </summary>
        private void LoadFontTree()
        {
            DataSet dsFontMappingInfo = new DataSet();
            try
            {
                // GetFontXML must run before xmlFontDoc is used below, since it is the call that
                // loads that document.
                dsFontMappingInfo = GetFontXML();

                DataTable[] dataTable = new DataTable[dsFontMappingInfo.Tables.Count];
                TreeNode[] treeNodeParent = new TreeNode[dsFontMappingInfo.Tables.Count];

                tvwFontInfo.Nodes.Clear();

                int count = xmlFontDoc.DocumentElement.ChildNodes.Count;
                XmlElement xeRoot = xmlFontDoc.DocumentElement;

                int imageIndex = 1;
                // The tree has three levels: one root node, one child per DataSet table named
                // after that table, and one leaf per row of the table.
                TreeNode treeNode = new TreeNode("Font Type Face");
                treeNode.ImageIndex = 0;
                treeNode.SelectedImageIndex = 0;
                tvwFontInfo.Nodes.Add(treeNode);
                for (int i = 0; i < dsFontMappingInfo.Tables.Count; i++)
                {
                    dataTable[i] = dsFontMappingInfo.Tables[i];
                    treeNodeParent[i] = new TreeNode(dataTable[i].TableName.ToString());
                    for (int j = dataTable[i].Rows.Count, k = 0; k < j; k++)
                    {

                        DataRow dr = dataTable[i].Rows[k];
                        // The table name is uppercased but compared with constCPCLPrinter as
                        // stored; CPCL leaves show face and size, such as "FaceA,10", and all
                        // other tables show only the face.
                        if (dataTable[i].TableName.ToString().ToUpper() == constCPCLPrinter)
                        {
                            imageIndex = 2;
                            TreeNode treeNodeChild = new TreeNode(dr["Font_Face"].ToString() + "," + dr["Font_Size"].ToString());
                            treeNodeChild.ImageIndex = 2;
                            treeNodeChild.SelectedImageIndex = 2;
                            treeNodeParent[i].Nodes.Add(treeNodeChild);
                        }
                        else
                        {
                            imageIndex = 1;
                            TreeNode treeNodeChild = new TreeNode(dr["Font_Face"].ToString());
                            treeNodeChild.ImageIndex = 1;
                            treeNodeChild.SelectedImageIndex = 1;
                            treeNodeParent[i].Nodes.Add(treeNodeChild);

                        }

                    }
                    // The parent's image comes from the branch taken for its last row; a table
                    // with no rows keeps the value left by the previous table, which starts at 1.
                    treeNodeParent[i].ImageIndex = imageIndex;
                    treeNodeParent[i].SelectedImageIndex = imageIndex;
                    treeNode.Nodes.Add(treeNodeParent[i]);

                }
                tvwFontInfo.ExpandAll();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dsFontMappingInfo != null)
                    dsFontMappingInfo.Dispose();

            }
        }

        /// <summary>
        /// This method load Font Xml
        /// </summary>
        /// <param name="xmlname"></param>
        /// <returns></returns>
        private int LoadFontXml(string xmlName)
        {
            string fileName = string.Empty;
            try
            {
                // The XmlDocument is created only on the first call and reused afterwards, so each
                // later load replaces the earlier content of xmlFontDoc.
                if (xmlFontDoc == null)
                    xmlFontDoc = new XmlDocument();
                // The file name is taken before Load, so the error messages below can name the
                // file; if GetFileName itself throws, the messages show an empty name.
                fileName = Path.GetFileName(xmlName);
                xmlFontDoc.Load(xmlName);
            }
            catch (Exception fe)
            {
                // A missing file gives a load-error message, and any other failure, such as a
                // malformed path or bad XML, is reported as an invalid path. Both cases return -1,
                // while success returns 0.
                if (fe is FileNotFoundException)
                    DisplayError("Error in loading xml file " + fileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    DisplayError("Path given for " + fileName + " is invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            return 0;
        }

        private void tbPOSPrinter_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // The button caption, uppercased and trimmed, drives the whole handler and is also
            // kept in the operation field.
            this.operation = e.Button.Text.ToString().Trim().ToUpper();

            try
            {
                // The Font button toggles itself: after a click its caption becomes "Printer", so
                // the next click takes the else branch, which restores the "Font" caption and the
                // printer view.
                if (this.operation == "FONT")
                {
                    tbtnFont.Text = "Printer";
                    tbtnFont.ImageIndex = 0;
                    tbtnFont.ToolTipText = "View Printer";
                    ClearFontDetails();
                    EnableFontDetails();
                    cmbPrinterModel.SelectedIndex = 0;
                    this.grpFontInfo.BringToFront();
                    this.tvwFontInfo.BringToFront();
                    LoadFontTree();
                    btnSave.Text = "Save";
                    btnApply.Visible = false;
                    btnCancel.Visible = false;
                    tbtnDelete.Enabled = false;
                    cmbPrinterModel.Focus();
                }
                else
                {

                    tbtnFont.ImageIndex = 3;
                    tbtnFont.ToolTipText = "View Font";
                    tbtnFont.Text = "Font";
                    this.grpFontInfo.SendToBack();
                    this.tvwFontInfo.SendToBack();
                    btnApply.Visible = true;
                    btnCancel.Visible = true;

                    // With no selection, the root node is selected and a default caption is used
                    // as the device name; otherwise the selected node's text becomes the target of
                    // a later Delete.
                    if (tvListDevice.SelectedNode == null)
                    {
                        tvListDevice.SelectedNode = treeNode;
                        deviceNameModifiable = "Zebra OPOS Printer".ToUpper().Trim();
                    }
                    else
                    {
                        deviceNameModifiable = tvListDevice.SelectedNode.Text.Trim();
                    }

                    if (this.operation.ToUpper().Trim() == "Add".ToUpper().Trim())
                    {
                        btnCancel.Enabled = true;
                        lblErrorMsg.Text = string.Empty;
                        EnableControls();
                        int importStatus = 0;
                        this.tabctrlMain.SelectedIndex = 0;
                        this.grpPOSDevice.Text = "Add Zebra OPOS Printer Information".Trim();
                        this.grpConfigSettings.Text = "Add Configuration Settings Information".Trim();
                        lstSelectedPrinter.Items.Clear();
                        btnApply.Text = "Apply".Trim();
                        general = true;
                        // Apply is disabled here, but setting cmbPortType to index 4 below raises
                        // the port-type handler when the index actually changes, and that handler
                        // enables Apply again.
                        btnApply.Enabled = false;
                        this.tbPOSPrinter.Buttons[1].Enabled = false;
                        // A negative status from loading the printer name list ends the
                        // application, because the device-name combo cannot be filled without it.
                        importStatus = objReadPrinterNames.LoadXml(zposprinterName);
                        if (importStatus < 0)
                        {
                            this.TerminateApplication();
                        }
                        int count = objReadPrinterNames.GetNumberofPrinters();
                        string[] deviceNameArray = new string[count];
                        objReadPrinterNames.GetDeviceNames(deviceNameArray);

                        this.cmbDeviceName.Items.Clear();
                        for (int i = 0; i < count; i++)
                        {
                            this.cmbDeviceName.Items.Add(deviceNameArray[i]);

                        }
                        // If the printer list is empty, setting index 0 throws; the exception is
                        // caught below and its message is shown.
                        cmbDeviceName.SelectedIndex = 0;
                        cmbPortType.SelectedIndex = 4;
                        LoadValues();
                        this.txtLogicalName.Text = string.Empty;
                        cmbDeviceName.Focus();
                        units = cmbUnits.Text.ToString().Trim();
                        this.tabctrlMain.SelectedIndex = 0;
                        this.cmbDeviceName.Focus();

                    }
                    else if (this.operation.ToUpper().Trim() == "About".ToUpper().Trim())
                    {
                        Help hpObj = new Help();
                        hpObj.ShowDialog();
                    }
                    else if (this.operation.ToUpper().Trim() == "Delete".ToUpper().Trim())
                    {
                        lblErrorMsg.Text = string.Empty;
                        this.tbPOSPrinter.Buttons[1].Enabled = true;

                        DialogResult dresult = MessageBox.Show("Are you sure you want to delete '" + deviceNameModifiable + "' ?",
                           "Zebra OPOS Device Manager " + version, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dresult == DialogResult.Yes)
                        {
                            // The device is deleted from the configuration first, because that
                            // call returns the service object name UpdatedTree needs to find the
                            // right printer node to remove it from.
                            string myServiceObjectName = objRALREVEXConfig.DeleteDevice(deviceNameModifiable);
                            DeleteSubKey(deviceNameModifiable);
                            // The "Delete" action makes UpdatedTree remove the child whose text
                            // matches deviceNameModifiable; the deviceName field is passed only as
                            // the unused new-name argument.
                            UpdatedTree(myServiceObjectName, deviceNameModifiable, "Delete", deviceName);
                            lblErrorMsg.Text = "Zebra OPOS Printer '" + deviceNameModifiable + "' deleted ";
                        }
                        if (dresult == DialogResult.No)
                        {
                            return;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // As in the port-type handler, a FileNotFoundException is ignored silently, and
                // other errors are shown with the version in the title.
                if (!(ex is FileNotFoundException))
                {
                    MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Shows the message with the caller's buttons and icon under a fixed title that has no
        /// version number, and it is static so it needs no form instance.
        /// </summary>
        private static void DisplayError(string myError, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            try
            {

                MessageBox.Show(myError, "Zebra OPOS Device Manager", buttons, icon);
            }
            catch (Exception dex)
            {
                throw dex;
            }
        }

    }
}
