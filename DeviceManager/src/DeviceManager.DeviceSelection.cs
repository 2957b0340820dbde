/*
 * Loads the stored settings of one configured printer into the form's edit controls, clears those
 * controls, and reacts when the user picks a node in the device tree. UpdateAllView asks
 * objRALREVEXConfig for properties by logical name. The port type picks which connection group box
 * is shown, the unit turns stored lengths into display values, and objReadPrinterNames, keyed by
 * the model name, gives the print speed range. The methods share form fields rather than passing
 * values: the additionOccurred and modifyOccurred flags with their names, and OperationMode, which
 * tvListDevice_AfterSelect reads after loading to decide whether the fourth tab stays.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Media; 

namespace DeviceManager
{    
    public partial class DeviceManager : Form
    {        
        /// <summary>
        /// Picks one device and copies its stored properties into the controls. The array is sized
        /// from GetNumberofDevices and then filled by GetDeviceNames. The first name is used unless
        /// a pending add or modify flag names another device. Each flag is reset to 0 once used, so
        /// it takes effect only once.
        /// </summary>
        private void UpdateAllView()
        {
            try
            {
                string deviceName = "";
                int count = objRALREVEXConfig.GetNumberofDevices();
                String[] deviceNames = new String[count];
                objRALREVEXConfig.GetDeviceNames(deviceNames);

                // With no configured devices the array is empty and the method changes nothing on
                // the form.
                if (deviceNames.Length > 0)
                {
                    int i = 0;

                    // Defaults to the first name in the order GetDeviceNames returned them.
                    txtLogicalName.Text = deviceNames[i];
                    // The add check runs before the modify check, so if both flags are 1 the
                    // modified name wins, because it is assigned last. Both flags are cleared
                    // either way.
                    if (additionOccurred == 1)
                    {
                        additionOccurred = 0;
                        txtLogicalName.Text = addedName;
                    }
                    if (modifyOccurred == 1)
                    {
                        modifyOccurred = 0;
                        txtLogicalName.Text = modifiedName;
                     }
                    deviceName = txtLogicalName.Text;
                     // These properties are read for every port type. The port type tests below
                     // trim and upper-case both sides, so "serial " and "SERIAL" are treated
                     // alike.
                     portType = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
                    units = objRALREVEXConfig.ReadProperty(deviceName, constUnits);
                    labelLength  = objRALREVEXConfig.ReadProperty(deviceName, constLabelLength);
                    pageWidth = objRALREVEXConfig.ReadProperty(deviceName, constPageWidth);
                    lHomeLeft = objRALREVEXConfig.ReadProperty(deviceName, constLabelHomeLeft);
                    lHomeTop = objRALREVEXConfig.ReadProperty(deviceName, constLabelHomeTop);
                    darkness = objRALREVEXConfig.ReadProperty(deviceName, constDarkness);
                    printspeed = objRALREVEXConfig.ReadProperty(deviceName, constPrintSpeed);
                    pollingInterval = objRALREVEXConfig.ReadProperty(deviceName, constPollingInterval);
                    enableAuditLog = objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
                    
                    // The raw stored values go into the text boxes first. The unit conversion
                    // further down reads them back from these same boxes.
                    txtLabelLength.Text = labelLength;
                    txtPageWidth.Text = pageWidth;
                    txtLabelHomeLeft.Text = lHomeLeft;
                    txtLabelHomeTop.Text = lHomeTop;

                    // Serial and Bluetooth fill the same grpSerial controls and differ only in the
                    // group title. These are separate if blocks, not else-if. A type matching none
                    // of the four constants leaves the group visibility and connection controls as
                    // they were.
                    if (portType.ToUpper().Trim() == constSerialPort.ToUpper().Trim())
                    {
                        grpSerial.Visible = true;
                        grpIP.Visible = false;
                        grpParallel.Visible = false;
                        grpSerial.Text = "Serial Configuration";
                        portName = objRALREVEXConfig.ReadProperty(deviceName, constPortName);
                        portType = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
                        stopBit  = objRALREVEXConfig.ReadProperty(deviceName, constStopBits);
                        dataBits = objRALREVEXConfig.ReadProperty(deviceName, constDataBits);
                        parity = objRALREVEXConfig.ReadProperty(deviceName, constParity);
                        flowControl = objRALREVEXConfig.ReadProperty(deviceName, constFlowControl);
                        bitsPerSec = objRALREVEXConfig.ReadProperty(deviceName, constBaudRate);
                        modelName = objRALREVEXConfig.ReadProperty(deviceName, constModelName);
                        cmbPortName.Text = portName;
                        cmbBitsPerSec.Text = bitsPerSec;
                        cmbDataBits.Text = dataBits;
                        cmbStopBits.Text = stopBit;
                        // The stored parity and flow control text is passed to ParityValues and
                        // FlowControlValues instead of being written straight into the combos.
                        ParityValues(parity);
                        FlowControlValues(flowControl);
                        cmbPortType.Text = portType;
                        cmbDeviceName.Text = modelName;

                    }
                    if (portType.ToUpper().Trim() == constBluetooth.ToUpper().Trim())
                    {
                        grpSerial.Visible = true;
                        grpIP.Visible = false;
                        grpParallel.Visible = false;
                        grpSerial.Text = "Bluetooth Configuration";
                        portName = objRALREVEXConfig.ReadProperty(deviceName, constPortName);
                        portType = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
                        stopBit = objRALREVEXConfig.ReadProperty(deviceName, constStopBits);
                        dataBits = objRALREVEXConfig.ReadProperty(deviceName, constDataBits);
                        parity = objRALREVEXConfig.ReadProperty(deviceName, constParity);
                        flowControl = objRALREVEXConfig.ReadProperty(deviceName, constFlowControl);
                        bitsPerSec = objRALREVEXConfig.ReadProperty(deviceName, constBaudRate);
                        modelName = objRALREVEXConfig.ReadProperty(deviceName, constModelName);
                        cmbPortName.Text = portName;
                        cmbBitsPerSec.Text = bitsPerSec;
                        cmbDataBits.Text = dataBits;
                        cmbStopBits.Text = stopBit;
                        ParityValues(parity);
                        FlowControlValues(flowControl);
                        cmbPortType.Text = portType;
                        cmbDeviceName.Text = modelName;

                    }     

                    // For a network port, the stored port name is the address shown in
                    // cmbIPAddress, and the port number goes into its own text box.
                    if (portType.ToUpper().Trim() == constIPPort.ToUpper().Trim())
                    {
                        grpIP.Visible = true;
                        grpSerial.Visible = false;
                        grpParallel.Visible = false;
                        portType = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
                        modelName = objRALREVEXConfig.ReadProperty(deviceName, constModelName);
                        portName = objRALREVEXConfig.ReadProperty(deviceName, constPortName);
                        portNumber = objRALREVEXConfig.ReadProperty(deviceName, constPortNumber);
                        cmbPortType.Text = portType;
                        cmbIPAddress.Text = portName;
                        txtPortNumber.Text = portNumber;
                        cmbDeviceName.Text = modelName;
                    }
                    // The port name property is read twice here, into portName and parPortName.
                    // The parallel combo shows parPortName.
                    if (portType.ToUpper().Trim() == constParallel.ToUpper().Trim())
                    {
                        grpParallel.Visible = true;
                        grpIP.Visible = false;
                        grpSerial.Visible = false;
                        portType = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
                        modelName = objRALREVEXConfig.ReadProperty(deviceName, constModelName);
                        portName = objRALREVEXConfig.ReadProperty(deviceName, constPortName);
                        parOutBufSize = objRALREVEXConfig.ReadProperty(deviceName, constParOutBufSize);
                        parPortName = objRALREVEXConfig.ReadProperty(deviceName, constPortName);
                        cmbPortType.Text = portType;
                        cmbDeviceName.Text = modelName;
                        cmbParallelPortName.Text = parPortName;
                        txtParOutBufSize.Text = parOutBufSize;      

                    }

                    // The unit conversion and everything after it, including print speed, media,
                    // mode and checkboxes, run only when the device has a stored unit. If it has
                    // none, those controls keep their earlier values.
                    string unit = units.Trim();
                    if (unit != string.Empty)
                    {
                        // The emptiness test above uses the trimmed unit, but this switch matches
                        // the untrimmed value exactly and with case. Any other text, such as "cm"
                        // or "Inches ", leaves cmbUnits on its earlier selection, and the
                        // conversion below then follows that selection.
                        switch (units)
                        {
                            case "Cm":
                                cmbUnits.SelectedIndex = 0;
                                break;
                            case "Dots":
                                cmbUnits.SelectedIndex = 1;
                                break;
                            case "Inches":
                                cmbUnits.SelectedIndex = 2;
                                break;
                            case "Mm":
                                cmbUnits.SelectedIndex = 3;
                                break;

                        }

                        // The divisor follows the index of the stored unit selected above. For
                        // example, a stored length of 800 becomes 10 at index 0 (800 / 80), 4 at
                        // index 2 (800 / 200) and 100 at index 3 (800 / 8). Index 1 keeps the
                        // value as it is. Convert.ToDecimal throws on an empty or non-numeric box,
                        // and the outer catch rethrows that error.
                        int iUnit = cmbUnits.SelectedIndex;
                        switch (iUnit)
                        {
                            case 0:
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(txtLabelLength.Text.ToString()) / Convert.ToDecimal("80"));
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(txtPageWidth.Text.ToString()) / Convert.ToDecimal("80"));
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeLeft.Text.ToString()) / Convert.ToDecimal("80"));
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeTop.Text.ToString()) / Convert.ToDecimal("80"));
                                break;
                            case 1:
                                // Index 1 still round-trips each value through decimal, which
                                // normalises the text. For example "0800" becomes "800", and a
                                // non-numeric value throws here as in the other cases. A
                                // SelectedIndex of -1 matches no case and leaves the raw stored
                                // values.
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(txtLabelLength.Text.ToString()));
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(txtPageWidth.Text.ToString()));
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeLeft.Text.ToString()));
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeTop.Text.ToString()));
                                break;
                            case 2:
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(txtLabelLength.Text.ToString()) / Convert.ToDecimal("200"));
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(txtPageWidth.Text.ToString()) / Convert.ToDecimal("200"));
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeLeft.Text.ToString()) / Convert.ToDecimal("200"));
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeTop.Text.ToString()) / Convert.ToDecimal("200"));
                                break;
                            case 3:
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(txtLabelLength.Text.ToString()) / Convert.ToDecimal("8"));
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(txtPageWidth.Text.ToString()) / Convert.ToDecimal("8"));
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeLeft.Text.ToString()) / Convert.ToDecimal("8"));
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeTop.Text.ToString()) / Convert.ToDecimal("8"));
                                break;
                        }
                        // The service object name chooses between two ways of filling the print
                        // speed list and options. Only "ZPLSO", compared trimmed and
                        // case-insensitively, takes the first branch; every other name takes the
                        // else branch.
                        serviceObjectName = objRALREVEXConfig.ReadServiceObjectName(deviceName);
                        if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
                        {
                            orientation = objRALREVEXConfig.ReadProperty(deviceName, constOrientation);
                            mirrorImage = objRALREVEXConfig.ReadProperty(deviceName, constMirrorImage);
                            isCutterEquipped = objRALREVEXConfig.ReadProperty(deviceName, constIsCutterEquipped);
                            enableAuditLog = objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
                            lHomeLeft = objRALREVEXConfig.ReadProperty(deviceName, constLabelHomeLeft);
                            lHomeTop = objRALREVEXConfig.ReadProperty(deviceName, constLabelHomeTop);
                            OperationMode = objRALREVEXConfig.ReadProperty(deviceName, constOperationMode);

                            printspeed = objRALREVEXConfig.ReadProperty(deviceName, constPrintSpeed);
                            // The speed limits come from objReadPrinterNames and are keyed by the
                            // model text in cmbDeviceName. That text was set above only if the
                            // port type matched one of the four types.
                            printspeedMax = objReadPrinterNames.ReadProperty(cmbDeviceName.Text, constPrintSpeedMax);
                            printspeedMin = objReadPrinterNames.ReadProperty(cmbDeviceName.Text, constPrintSpeedMin);
                            // The list is emptied first so that choosing another device does not
                            // add its speeds after the previous device's.
                            cmbPrintSpeed.Items.Clear();
                            int printspeedzplMax; //range of printspeed
                            int printspeedzplMin; //range of printspeed
                            int minzplpspeed;

                            //Populate Printspeed drop down from the model's MinPrintSpeed & MaxPrintSpeed
                            printspeedzplMin = Convert.ToInt32(printspeedMin);
                            // Convert.ToInt32 throws if either limit is not a whole number. If min
                            // is greater than max, the loop adds nothing.
                            printspeedzplMax = Convert.ToInt32(printspeedMax);
                            for (minzplpspeed = printspeedzplMin; minzplpspeed <= printspeedzplMax; minzplpspeed++)
                            {
                                // With min 2 and max 6 this adds five string items, "2 inches/sec"
                                // through "6 inches/sec". The other branch adds bare integers, so
                                // each branch uses its own selection helper.
                                cmbPrintSpeed.Items.Add(minzplpspeed + " inches/sec");
                            }

                           // Chooses the stored speed among the string items just added.
                           PrintspeedZPLValues(printspeed);

                            // Only "On", compared trimmed and case-insensitively, checks the box.
                            // Any other stored value unchecks it.
                            if (mirrorImage.ToUpper().Trim() == "On".ToUpper().Trim())
                            {
                                chkMirrorImage.Checked = true;
                            }
                            else
                            {
                                chkMirrorImage.Checked = false;
                            }

                            if (enableAuditLog.ToUpper().Trim() == "On".ToUpper().Trim())
                            {
                                chkEnableAuditLog.Checked = true;
                            }
                            else
                            {
                                chkEnableAuditLog.Checked = false;
                            }                            

                            // The cutter box is set here and set again after the branch, from the
                            // same field. In this branch notifyTearOff is not read, so the
                            // tear-off check after the branch uses whatever value the field
                            // already held.
                            if (isCutterEquipped.ToUpper().Trim() == "Yes".ToUpper().Trim())
                            {
                                chkIsCutterEquipped.Checked = true;
                            }
                            else
                            {
                                chkIsCutterEquipped.Checked = false;
                            }

                            // The operation mode combo is set again after the branch, for both
                            // service objects.
                            cmbOperationMode.Text = OperationMode.Trim();

                        }
                        else
                        {
                            // In the else branch the notify property is read, but no mirror image
                            // or orientation values are loaded, so chkMirrorImage keeps its
                            // previous state.
                            OperationMode = objRALREVEXConfig.ReadProperty(deviceName, constOperationMode);
                            isCutterEquipped = objRALREVEXConfig.ReadProperty(deviceName, constIsCutterEquipped);
                            enableAuditLog = objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
                            notifyTearOff = objRALREVEXConfig.ReadProperty(deviceName, constNotifyEnabled);
                            printspeed = objRALREVEXConfig.ReadProperty(deviceName, constPrintSpeed);
                            printspeedMax = objReadPrinterNames.ReadProperty(cmbDeviceName.Text, constPrintSpeedMax);
                            printspeedMin = objReadPrinterNames.ReadProperty(cmbDeviceName.Text, constPrintSpeedMin);

                            cmbPrintSpeed.Items.Clear();
                            int printspeedcpclMax; //range of printspeed
                            int printspeedcpclMin; //range of printspeed
                            int mincpclpspeed;

                            //Populate Printspeed drop down from the model's MinPrintSpeed & MaxPrintSpeed
                            printspeedcpclMin = Convert.ToInt32(printspeedMin);
                            printspeedcpclMax = Convert.ToInt32(printspeedMax);
                            for (mincpclpspeed = printspeedcpclMin; mincpclpspeed <= printspeedcpclMax; mincpclpspeed++)
                            {
                                // The items here are integers, so with min 1 and max 4 the list
                                // holds 1, 2, 3 and 4 with no unit text.
                                cmbPrintSpeed.Items.Add(mincpclpspeed);
                            }

                            // Chooses the stored speed among the integer items just added.
                            PrintspeedCPCLValues(printspeed);

                            if (enableAuditLog.ToUpper().Trim() == "On".ToUpper().Trim())
                            {
                                chkEnableAuditLog.Checked = true;
                            }
                            else
                            {
                                chkEnableAuditLog.Checked = false;
                            }
                            
                        }
                        // chkNotify is updated only when a cutter is fitted. Otherwise it keeps
                        // its earlier checked state while the cutter box is cleared.
                        if (isCutterEquipped.ToUpper().Trim() == "Yes".ToUpper().Trim())
                        {
                            chkIsCutterEquipped.Checked = true;

                            if (notifyTearOff.ToUpper().Trim() == "Yes".ToUpper().Trim())
                            {
                                chkNotify.Checked = true;
                            }
                            else
                            {
                                chkNotify.Checked = false;
                            }
                        }
                        else
                        {
                            chkIsCutterEquipped.Checked = false;
                        }

                        // Media type and tracking mode are read for both service objects and shown
                        // trimmed.
                        mediaType = objRALREVEXConfig.ReadProperty(deviceName, constMediaType);
                        trackingMode = objRALREVEXConfig.ReadProperty(deviceName, constTrackingMode);

                        // Darkness and polling interval were read at the top of the method for
                        // every device, but they reach the controls only here, when a unit is
                        // stored.
                        txtDarkness.Text = darkness.Trim();   
                        txtPollingInterval.Text = pollingInterval.Trim();                     
                        cmbMediaType.Text = mediaType.Trim();
                        cmbMode.Text = trackingMode.Trim();
                        cmbOperationMode.Text = OperationMode.Trim();
                    }
                    
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure goes back to the caller. This method shows no message of its own.
                throw ex;
            }
        }

        /// <summary>
        /// Returns the edit controls to an empty, unselected state. Darkness goes to 0 and the
        /// polling interval to 1. The model combo is cleared only when the selected tree node
        /// carries one of the three printer type names. "Cutter" is taken out of the operation mode
        /// choices, and nothing changes if it is not in the list.
        /// </summary>
        private void ClearFields()
        {
            try
            {
                // Other node texts keep the current model selection while every other field is
                // cleared.
                if (tvListDevice.SelectedNode.Text == "Zebra OPOS Printer" || tvListDevice.SelectedNode.Text == constZPLPrinter || tvListDevice.SelectedNode.Text == constCPCLPrinter)
                    cmbDeviceName.SelectedIndex = -1;
                txtLogicalName.Text = string.Empty;
                cmbIPAddress.Text = string.Empty;
                cmbPortType.SelectedIndex = -1;
                cmbPortName.SelectedIndex = -1;
                cmbBitsPerSec.SelectedIndex = -1;
                cmbDataBits.SelectedIndex = -1;
                cmbStopBits.SelectedIndex = -1;
                cmbParity.SelectedIndex = -1;
                cmbFlowCtrl.SelectedIndex = -1;
                txtPortNumber.Text = string.Empty;
                txtDNSName.Text = string.Empty;
                txtParOutBufSize.Text = string.Empty;
                cmbParallelPortName.SelectedIndex = -1;
                cmbUnits.SelectedIndex = -1;
                txtLabelLength.Text = string.Empty;
                txtPageWidth.Text = string.Empty;                
                txtDarkness.Value = 0;
                txtPollingInterval.Value = 1;
                cmbPrintSpeed.SelectedIndex = -1;
                txtLabelHomeLeft.Text = string.Empty;
                txtLabelHomeTop.Text = string.Empty;                
                cmbMediaType.SelectedIndex = -1;
                cmbMode.SelectedIndex = -1;
                cmbOperationMode.SelectedIndex = -1;
                chkMirrorImage.Checked = false;
                chkIsCutterEquipped.Checked = false;
                chkEnableAuditLog.Checked = false;
                chkNotify.Checked = false;
                // This is the only control whose item list, not just its selection, is changed
                // here.
                cmbOperationMode.Items.Remove("Cutter");
            }
            catch (Exception ex)
            {
                // Failures go to the caller unchanged, with no message shown here.
                throw ex;
            }
        }

        /*
         * AfterSelect method of tvListDevice (TreeviewListDevice) control
         * This method will call the LoadXMLConfigurationValues method
         * and remembers the selected node as the previous one
         */
        private void tvListDevice_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clears any earlier error text and puts the group titles into modify mode before the
            // selected device's values are loaded.
            grpFontInfo.SendToBack();
            lblErrorMsg.Text = string.Empty;

            grpPOSDevice.Text = "Modify Zebra OPOS Printer Information";
            grpConfigSettings.Text = "Modify Configuration Settings Information";

            try
            {
                try
                {
                    // Moves to the first tab and resets flagPressed before loading, so the load
                    // starts from the main page.
                    tabctrlMain.SelectedIndex = 0;
                    flagPressed = false;
                    LoadXMLConfigurationValues();

                    //Store the logical name of the node selected by the user

                    prevNode = txtLogicalName.Text;

                    //Disable the cancel button once the user selects the node

                    btnCancel.Enabled = false;

                    // The fourth tab is kept only when the loaded operation mode equals the kiosk
                    // value, compared case-insensitively. The count check stops a second removal
                    // on later selections. Nothing here adds the tab back.
                    if (OperationMode.ToUpper() != operationKiosk.ToUpper())
                    {
                        if (tabctrlMain.TabPages.Count == 4)
                        {
                            tabctrlMain.TabPages.RemoveAt(3);
                        }
                    }

                    // The first tab is selected again, since removing a tab can change which page
                    // is current.
                    tabctrlMain.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    // Load errors, including those rethrown by the fill methods, are shown in a
                    // message box with the version in its title instead of reaching the tree
                    // control.
                    MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Runs even when loading failed, so previousSelectedNode always names the node the
                // user last picked.
                previousSelectedNode = e.Node;
            }
        }
    }
}
