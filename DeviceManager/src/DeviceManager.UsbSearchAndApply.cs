/*
 * Loads a chosen printer's settings from the device configuration into the form, searches for
 * connected USB printers, and saves new or edited entries back to that configuration.
 * LoadXMLConfigurationValues reads the entry named by the selected tree node, shows the panel for
 * its port type and converts label sizes into the chosen units. DoSave, reached from the Apply
 * button, picks the service object from the model's printer language, then either adds a new entry
 * or, after confirmation, calls UpdateValues, which deletes and rewrites the old entry.
 * USBPrinterSearch fills the USB list and the hardware path and ID arrays held on the form. The
 * methods share form fields such as prevNode, deviceName, deviceNameModifiable, serviceObjectName,
 * portType, usbFlag and addConfirmed, and helper exceptions are rethrown up to the button
 * handlers, which show them in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace DeviceManager
{
    public partial class DeviceManager : System.Windows.Forms.Form
    {
        
        #region Private Methods

        /// <summary>
        /// Fills every tab from the configuration entry whose name is the selected node's text,
        /// switching the Apply button into update mode; category nodes only reset and lock the
        /// form.
        /// </summary>
        private void LoadXMLConfigurationValues()
		{
			try
			{
				// Default state set before any check, so an early return with no selection still
				// leaves Update enabled.
				tbPOSPrinter.Buttons[1].Enabled = true;
				btnApply.Text               = "Update" ;
				btnApply.Enabled            = true;
				if (tvListDevice.SelectedNode == null)
				{
					return;
				}

				// Comparisons here and below upper-case and trim both sides, so they ignore case
				// and surrounding spaces; these three names are category nodes rather than
				// devices.
				if(tvListDevice.SelectedNode.Text.ToUpper().Trim() == ("Zebra OPOS Printer".ToUpper().Trim())
					|| tvListDevice.SelectedNode.Text.ToUpper().Trim() == (constZPLPrinter.ToUpper().Trim())
					|| tvListDevice.SelectedNode.Text.ToUpper().Trim() == (constCPCLPrinter.ToUpper().Trim()))
				{	
					ClearFields();
                    grpPOSDevice.Text = "Add Zebra OPOS Printer Information";
					grpConfigSettings.Text      = "Add Configuration Settings Information";
					DisableControls();
					btnApply.Enabled            = false;
					btnCancel.Enabled           = false;
					tbPOSPrinter.Buttons[1].Enabled   = false;
					// Of the three category nodes, only the CPCL one shows the notify check box.
					if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == (constCPCLPrinter.ToUpper().Trim()))
                    {
                        chkNotify.Visible = true;
					}
					else
                    {
                        chkNotify.Visible = false;
					}
					return;
				}
				

				tbPOSPrinter.Buttons[1].Enabled = true;

				EnableControls();
				
				txtLogicalName.Text = tvListDevice.SelectedNode.Text;	

				// A PRINTMANAGER entry locks the controls and Apply, but its values are still
				// loaded below.
				if(txtLogicalName.Text.ToUpper().Trim() == ("PRINTMANAGER".ToUpper().Trim()))
				{
					grpPOSDevice.Text = "Add Zebra OPOS Printer Information";
					grpConfigSettings.Text      = "Add Configuration Settings Information";
					DisableControls();
					btnApply.Enabled            = false;
				}

				if(loadOccurred == 1)
				{
					loadOccurred = 0;
				}


				string deviceName = txtLogicalName.Text.Trim();
				// The stored port type decides which connection panel is shown and which keys are
				// read; a value matching none of the five types leaves the panels as they were.
				portType    = objRALREVEXConfig.ReadProperty (deviceName, constPortType);

                if (portType.ToUpper().Trim() == constSerialPort.ToUpper().Trim())
				{
					grpSerial.Visible   = true;
					grpIP.Visible       = false;
					grpSerial.Text      = "Serial Configuration";

					string modelNameSerial = string.Empty ;

					modelNameSerial     = objRALREVEXConfig.ReadProperty (deviceName, constModelName);
					string deviceTypeSerial   = objReadPrinterNames.GetServiceObjectName (modelNameSerial);
					// Refills the model list for the printer family of the stored model before the
					// stored model name is put into the box.
					LoadDeviceNames (deviceTypeSerial);
					cmbDeviceName.Text  = modelNameSerial;
					portType      = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
					cmbPortType.Text     = portType;

					string portName             = string.Empty;
					
					string dataBits             = string.Empty;
					string parity               = string.Empty;                    
					string flowControl          = string.Empty;                    
					string baudRate             = string.Empty ;

					portName                    = objRALREVEXConfig.ReadProperty(deviceName, constPortName);
					stopBit                    = objRALREVEXConfig.ReadProperty(deviceName, constStopBits);
					dataBits                    = objRALREVEXConfig.ReadProperty(deviceName, constDataBits);
					parity                      = objRALREVEXConfig.ReadProperty(deviceName, constParity);
					flowControl                 = objRALREVEXConfig.ReadProperty(deviceName, constFlowControl);
					baudRate                    = objRALREVEXConfig.ReadProperty(deviceName, constBaudRate);
				
					cmbPortName.Text            = portName;
					cmbBitsPerSec.Text          = baudRate.ToString();
					cmbDataBits.Text            = dataBits.ToString();
					// stopBit is a form field, so it keeps the last loaded value after this method
					// returns.
					cmbStopBits.Text	   = stopBit;
					// ParityValues and FlowControlValues turn the stored strings into combo
					// selections.
					ParityValues (parity);
					FlowControlValues (flowControl);
					cmbPortType.Text            = portType;
				}

				else if (portType.ToUpper().Trim() == constBluetooth.ToUpper().Trim())
				{
					// Bluetooth reuses the serial panel and reads the same keys; only the group
					// title differs.
					grpSerial.Visible   = true;
					grpIP.Visible       = false;
					grpSerial.Text      = "Bluetooth Configuration";
					
					string modelNameBluetooth   = string.Empty;
					
					

					modelNameBluetooth          =  objRALREVEXConfig.ReadProperty (deviceName, constModelName);
					string deviceTypeBluetooth  = objReadPrinterNames.GetServiceObjectName (modelNameBluetooth);
					LoadDeviceNames (deviceTypeBluetooth);
					cmbDeviceName.Text				= modelNameBluetooth;
					portType				 = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
					cmbPortType.Text				= portType;

					
					string portNameBluetooth		= string.Empty;
					
					string dataBitsBluetooth        = string.Empty;
					string parityBluetooth          = string.Empty;                    
					string flowControlBluetooth     = string.Empty;                    
					string baudRateBluetooth        = string.Empty ;

					portNameBluetooth			= objRALREVEXConfig.ReadProperty(deviceName, constPortName);
					stopBit = objRALREVEXConfig.ReadProperty(deviceName, constStopBits);
					dataBitsBluetooth			= objRALREVEXConfig.ReadProperty(deviceName, constDataBits);
					parityBluetooth				= objRALREVEXConfig.ReadProperty(deviceName, constParity);
					flowControlBluetooth		= objRALREVEXConfig.ReadProperty(deviceName, constFlowControl);
					baudRateBluetooth			= objRALREVEXConfig.ReadProperty(deviceName, constBaudRate);
				
					cmbPortName.Text				= portNameBluetooth;
					cmbBitsPerSec.Text				= baudRateBluetooth.ToString();
					cmbDataBits.Text				= dataBitsBluetooth.ToString();
                    cmbStopBits.Text = stopBit;
					ParityValues (parityBluetooth);
					FlowControlValues (flowControlBluetooth);
				}
				
				else if (portType.ToUpper().Trim() == constIPPort.ToUpper().Trim())
				{
					grpIP.Visible       = true;
					grpSerial.Visible   = false;
					// The IP panel uses the stored port name as the IP address, next to the port
					// number and DNS name.
					grpUSBConfiguaration.Visible   = false;
					
					string modelNameIP          = string.Empty ;
					
					modelNameIP = objRALREVEXConfig.ReadProperty (deviceName, constModelName);
					string deviceTypeIP =  objReadPrinterNames.GetServiceObjectName (modelNameIP);
					LoadDeviceNames (deviceTypeIP);
					cmbDeviceName.Text				= modelNameIP;
					cmbPortType.Text				= portType;

					string portNameIP			= string.Empty;
					string portNumberIP			= string.Empty;
					string dnsNameIP			= string.Empty;
					
					portNameIP			= objRALREVEXConfig.ReadProperty(deviceName, constPortName);
					portNumberIP			= objRALREVEXConfig.ReadProperty(deviceName, constPortNumber);
					dnsNameIP			= objRALREVEXConfig.ReadProperty(deviceName, constDNSName);

                    cmbIPAddress.Text = portNameIP;
                    txtPortNumber.Text = portNumberIP;
                    txtDNSName.Text = dnsNameIP;
				}
				else if (portType.ToUpper().Trim() == constParallel.ToUpper().Trim())
				{
					grpIP.Visible       = false;
					grpSerial.Visible   = false;
					grpUSBConfiguaration.Visible   = false;
                    grpParallel.Visible = true;
                    
					string modelNameParallel   = string.Empty;
					

					modelNameParallel = objRALREVEXConfig.ReadProperty (deviceName, constModelName);
					string deviceTypeParallel	  = objReadPrinterNames.GetServiceObjectName (modelNameParallel);
					LoadDeviceNames (deviceTypeParallel);
					cmbDeviceName.Text		= modelNameParallel;
					portType		  = objRALREVEXConfig.ReadProperty(deviceName, constPortType);
					cmbPortType.Text		= portType;

					objRALREVEXConfig.ReadProperty(deviceName, constPortName);
					parOutBufSize					= objRALREVEXConfig.ReadProperty(deviceName, constParOutBufSize);

					string parallelPortName				= string.Empty;
					parallelPortName				= objRALREVEXConfig.ReadProperty(deviceName, constPortName);
					// Colons are removed for display, so a stored "LPT1:" shows as "LPT1".
					cmbParallelPortName.Text		= parallelPortName.Replace(":","");
					txtParOutBufSize.Text			= parOutBufSize;

				}

				else if (portType.ToUpper().Trim() == constUSB.ToUpper().Trim())
				{
					grpUSBConfiguaration.Visible   = true;
					grpSerial.Visible   = false;
					grpIP.Visible       = false;
					grpParallel.Visible = false;
					

					string HWPath   = string.Empty;
					string HWID     = string.Empty;

					// The hardware path and ID are read here but not shown; the list box shows the
					// stored list-box text as its only item.
					HWPath			= objRALREVEXConfig.GetHardwarePath (deviceName);
					HWID			= objRALREVEXConfig.GetHardwareID (deviceName);
					string modelNameUSB = string.Empty;
					

					modelNameUSB    = objRALREVEXConfig.ReadProperty (deviceName, constModelName);
					string usbListBoxValue = string.Empty;
					usbListBoxValue = objRALREVEXConfig.ReadProperty (deviceName, constUSBListBox);
					string deviceTypeUSB	  = objReadPrinterNames.GetServiceObjectName (modelNameUSB);
					LoadDeviceNames (deviceTypeUSB);
					cmbDeviceName.Text		= modelNameUSB;
					cmbPortType.Text        = portType;
					lstSelectedPrinter.Items.Clear();
					lstSelectedPrinter.Items.Add (usbListBoxValue);
					
				}
				
				// These keys are read for every port type; the size values are stored in one base
				// unit and converted for display below.
				units           = objRALREVEXConfig.ReadProperty(deviceName, constUnits);
				labelLength     = objRALREVEXConfig.ReadProperty(deviceName, constLabelLength);
				pageWidth       = objRALREVEXConfig.ReadProperty(deviceName, constPageWidth);
				darkness        = objRALREVEXConfig.ReadProperty(deviceName, constDarkness);
				pollingInterval = objRALREVEXConfig.ReadProperty(deviceName, constPollingInterval);
                enableAuditLog   = objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
                printspeed     = objRALREVEXConfig.ReadProperty (deviceName, constPrintSpeed);

                lHomeLeft = objRALREVEXConfig.ReadProperty(deviceName, constLabelHomeLeft);
                lHomeTop = objRALREVEXConfig.ReadProperty(deviceName, constLabelHomeTop);
                txtLabelLength.Text = labelLength;
                txtPageWidth.Text = pageWidth;
                txtLabelHomeLeft.Text = lHomeLeft;
                txtLabelHomeTop.Text = lHomeTop;
                // Maps the stored unit name to the combo index; a name matching none of the four
                // cases leaves the previous selection, and its divisor is used below.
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
                string cmdunits = string.Empty;
                // Depends on cmbUnits already having a selected item, from this switch or earlier.
                cmdunits = cmbUnits.SelectedItem.ToString().Trim();
                // Each stored size is divided by the divisor for the selected unit, e.g. a stored
                // 400 shows as 5 in Cm, 400 in Dots, 2 in Inches and 50 in Mm; a non-numeric
                // stored value makes Convert.ToDecimal throw.
                switch (cmbUnits.SelectedIndex)
                {
                    case 0:
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) / 80);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) / 80);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) / 80);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) / 80);
                        break;
                    case 1://Dots mapped to dots
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) / 1);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) / 1);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) / 1);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) / 1);
                        break;
                    case 2:
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) / 200);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) / 200);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) / 200);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) / 200);
                        break;
                    case 3:
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) / 8);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) / 8);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) / 8);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) / 8);
                        break;
                }
                // From here the fields hold the converted display values, not the raw stored ones.
                labelLength = txtLabelLength.Text.ToString();
                pageWidth = txtPageWidth.Text.ToString();
                lHomeLeft = txtLabelHomeLeft.Text.ToString();
                lHomeTop = txtLabelHomeTop.Text.ToString();

				// The service object stored for the entry picks between the ZPLSO branch and the
				// branch for every other service object.
				serviceObjectName    = objRALREVEXConfig.ReadServiceObjectName (deviceName);

				if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
                {
					orientation= objRALREVEXConfig.ReadProperty(deviceName, constOrientation);
					mirrorImage= objRALREVEXConfig.ReadProperty(deviceName, constMirrorImage);
					isCutterEquipped= objRALREVEXConfig.ReadProperty(deviceName, constIsCutterEquipped);
					enableAuditLog= objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
					trackingMode= objRALREVEXConfig.ReadProperty(deviceName, constTrackingMode);
					OperationMode =  objRALREVEXConfig.ReadProperty(deviceName, constOperationMode);
					printspeed = objRALREVEXConfig.ReadProperty (deviceName, constPrintSpeed);
					// The speed range comes from the printer catalogue, keyed by the model name in
					// the combo, not from the device entry.
					printspeedMax = this.objReadPrinterNames.ReadProperty (cmbDeviceName.Text, constPrintSpeedMax);
					printspeedMin = this.objReadPrinterNames.ReadProperty (cmbDeviceName.Text, constPrintSpeedMin);

					cmbPrintSpeed.Items.Clear();
					int min = Convert.ToInt32(printspeedMin);
					int max = Convert.ToInt32(printspeedMax);
					// The range is inclusive, e.g. min 2 and max 6 give five items, "2 inches/sec"
					// to "6 inches/sec"; if min exceeds max the list stays empty.
					for (int i = min; i <= max; i++)
					{
						cmbPrintSpeed.Items.Add(i + " inches/sec");
					}
					PrintspeedZPLValues(printspeed);

					if (mirrorImage.ToUpper().Trim() == ("On".ToUpper().Trim()))
					{
						chkMirrorImage.Checked = true;		
					}
					else
					{
						chkMirrorImage.Checked = false;		
					}

					if (enableAuditLog.ToUpper().Trim() == ("On".ToUpper().Trim()))
					{
						chkEnableAuditLog.Checked = true;		
					}
					else
					{
						chkEnableAuditLog.Checked = false;		
					}

					// For ZPL printers the notify option is always hidden and disabled, and
					// notifyTearOff is forced to "No" whether or not a cutter is fitted.
					if (isCutterEquipped.ToUpper().Trim() == ("Yes".ToUpper().Trim()))
					{
						chkIsCutterEquipped.Checked = true;  
						if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
						{
							chkNotify.Visible = false;
							chkNotify.Enabled = false;
							notifyTearOff = "No";
						}
					}
					else if (isCutterEquipped.ToUpper().Trim() == ("No".ToUpper().Trim()))
					{
						chkIsCutterEquipped.Checked = false; 
						chkNotify.Visible = false;
						chkNotify.Enabled = false;
						notifyTearOff = "No";
					}				

					// Shows the stored operation mode as typed text, not by index.
					cmbOperationMode.Text = OperationMode.Trim();
					
					
				}
				else
				{
					isCutterEquipped= objRALREVEXConfig.ReadProperty(deviceName, constIsCutterEquipped);
					enableAuditLog= objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
					notifyTearOff = objRALREVEXConfig.ReadProperty(deviceName, constNotifyEnabled);
					OperationMode = objRALREVEXConfig.ReadProperty(deviceName, constOperationMode);
					trackingMode= objRALREVEXConfig.ReadProperty(deviceName, constTrackingMode);
					printspeed = objRALREVEXConfig.ReadProperty (deviceName, constPrintSpeed);
					printspeedMax = this.objReadPrinterNames.ReadProperty (cmbDeviceName.Text, constPrintSpeedMax);
					printspeedMin = this.objReadPrinterNames.ReadProperty (cmbDeviceName.Text, constPrintSpeedMin);

					cmbPrintSpeed.Items.Clear();
					int min = Convert.ToInt32(printspeedMin);
					int max = Convert.ToInt32(printspeedMax);
					// CPCL speeds are added as plain integers, with no unit suffix.
					for (int i = min; i <= max; i++)
					{
						cmbPrintSpeed.Items.Add(i);
					}
					PrintspeedCPCLValues(printspeed);

					// The stored tracking mode picks the mode combo index; an unlisted value
					// leaves the combo unchanged.
					switch (trackingMode.Trim())
					{
						case "Continuous":
							cmbMode.SelectedIndex = 0;
							cmbMode.Text = "Continuous".Trim();
							break;
						case "Non Continuous":
							cmbMode.SelectedIndex = 1;
							cmbMode.Text = "Non Continuous".Trim();
							break;
						case "Non Continuous Mark Sensing":
							cmbMode.SelectedIndex = 2;
                            cmbOperationMode.Text = "Non Continuous Mark Sensing".Trim();
							break;
					}

					// The operation mode selection is applied only for a non-continuous tracking
					// mode.
					if(cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
					{
						switch (OperationMode.Trim())
						{
							case "Tear Off":
								cmbOperationMode.SelectedIndex = 0;
                                cmbOperationMode.Text = "Tear Off".Trim();
								break;
							case "Rewind":
								cmbOperationMode.SelectedIndex = 1;
                                cmbOperationMode.Text = "Rewind".Trim();
								break;
							case "Peel Off":
								cmbOperationMode.SelectedIndex = 2;
                                cmbOperationMode.Text = "Peel Off".Trim();
								break;
							case "Applicator":
								cmbOperationMode.SelectedIndex = 3;
                                cmbOperationMode.Text = "Applicator".Trim();
								break;
						}
					}

					// These three keys are read again so the check boxes below use fresh values.
					isCutterEquipped= objRALREVEXConfig.ReadProperty(deviceName, constIsCutterEquipped);
					enableAuditLog= objRALREVEXConfig.ReadProperty(deviceName, constEnableAuditLog);
					notifyTearOff = objRALREVEXConfig.ReadProperty(deviceName, constNotifyEnabled);
					if (enableAuditLog.ToUpper().Trim() == ("On".ToUpper().Trim()))
					{
						chkEnableAuditLog.Checked = true;		
					}
					else
					{
						chkEnableAuditLog.Checked = false;		
					}

					if (isCutterEquipped.ToUpper().Trim() == ("Yes".ToUpper().Trim()))
					{
						chkIsCutterEquipped.Checked = true; 
						if(serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
						{	
							chkNotify.Visible = false;
							chkNotify.Enabled = false;
							notifyTearOff = "No";
						}
						else if (serviceObjectName.ToUpper().Trim() == "CPCLSO".ToUpper().Trim()
							&& cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim() 
							&& cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
						{	
							chkNotify.Visible = true;
							chkNotify.Enabled = true;

							if (notifyTearOff.ToUpper().Trim() == "Yes".ToUpper().Trim())
							{
								chkNotify.Checked = true;		
							}
							else
							{
								chkNotify.Checked = false;		
							}
						}
					}
					else if (isCutterEquipped.ToUpper().Trim() == ("No".ToUpper().Trim()))
					{
						chkIsCutterEquipped.Checked = false; 
						if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
						{
							chkNotify.Visible = false;
						}
						else
						{
							chkNotify.Visible = true;
						}
						chkNotify.Enabled = false;
						notifyTearOff = "No";
					}
					
				}

				mediaType       = objRALREVEXConfig.ReadProperty(deviceName, constMediaType);
				
				// The raw stored strings are put back into these boxes after the branch-specific
				// settings.
				cmbUnits.Text       =   units.Trim();
				txtDarkness.Text    =   darkness.Trim();
				txtPollingInterval.Text =   pollingInterval.Trim();
				cmbMediaType.Text   =   mediaType.Trim();
				cmbMode.Text = trackingMode.Trim();

				// Kiosk properties are read only while flagKiosk is set.
				if (flagKiosk) 
				{
					ReadKioskProperties(deviceName);   
				}

				// Runs last, so the operation-mode box shows the stored value whichever branch
				// ran, continuous tracking mode included.
				cmbOperationMode.Text = OperationMode.Trim();
				
			}
			catch (Exception err)
			{
				// Rethrown to the caller, e.g. DoSave, whose button handler shows the message.
				throw err;
			}
		}

		/// <summary>
		/// Rebuilds the model combo from the full printer catalogue, one item per printer.
		/// </summary>
		private void LoadDeviceNames()
		{
			try
			{
				int numberOfPrinters = objReadPrinterNames.GetNumberofPrinters();
				
				// The catalogue count sizes the array, which GetDeviceNames then fills.
				string [] deviceNames = new string[numberOfPrinters];
				
				objReadPrinterNames.GetDeviceNames (deviceNames);
				
				// Cleared first so repeated calls do not add duplicates.
				cmbDeviceName.Items.Clear();
				for (int i=0; i<numberOfPrinters ; i++) 
					cmbDeviceName.Items.Add(deviceNames[i]);
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		/// <summary>
		/// Any error from the search that reaches here is shown in a message box rather than ending
		/// the handler.
		/// </summary>
		private void btnUSBSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.USBPrinterSearch();
			}
			catch (Exception err)
			{
				System.Windows.Forms.MessageBox.Show (err.Message.ToString() , "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error) ;
			}
		}

		/// <summary>
		/// Finds connected USB printers of the chosen model and fills the list and the hardware
		/// path and ID arrays; usbFlag is set at once and stays set even on an early return.
		/// </summary>
		private void USBPrinterSearch()
		{
			usbSearching = true;
			usbFlag = true;
			btnCancel.Enabled = true;
			try
			{	
                lstSelectedPrinter.Items.Clear();

				int nullIndex;

				DisCoverUSBPrinter objUSB = new DisCoverUSBPrinter();

				// A model and a port type must be chosen first; each missing value switches tab,
				// flags the control and stops the search.
				if(cmbDeviceName.SelectedIndex == -1)
				{
					tabctrlMain.SelectedIndex = 0;
					dmErrorProvider.SetError(cmbDeviceName, String.Concat("Select Printer Model"));
					lblErrorMsg.Text = "Select Printer Model";
					cmbDeviceName.Focus();
					return;
				}
				else if(cmbPortType.SelectedIndex == -1 )
				{
					tabctrlMain.SelectedIndex = 1;
					dmErrorProvider.SetError(cmbPortType, String.Concat("Select Port Type"));
					lblErrorMsg.Text = "Select Port Type";
					cmbPortType.Focus();
					return;
				}		

				printerXmlPath = Application.StartupPath;
				// The printer catalogue is read from RALREVEXPrinters.xml in the application's
				// startup folder.
				printerXmlPath = Path.Combine(printerXmlPath, "RALREVEXPrinters.xml");

				bool pathListFound = objUSB.GetHardwarePathList (cmbDeviceName.SelectedItem.ToString(), printerXmlPath);

				// With dmFlag set, the PID warning appears once per set of dmFlag, but the list is
				// still filled below; otherwise any earlier error is cleared.
				if (pathListFound && dmFlag)
				{
					tabctrlMain.SelectedIndex = 1;
					dmErrorProvider.SetError(lstSelectedPrinter, "USB Interface for OPOS Printers without PID Values are not supported ");
					lblErrorMsg.Text = "USB Interface for OPOS Printers without PID Values are not supported ";
					lstSelectedPrinter.Focus();
					dmFlag = false;
				}
				else
				{
					dmErrorProvider.SetError(lstSelectedPrinter, string.Empty);
					lblErrorMsg.Text = string.Empty;
				}

				if (pathListFound)
				{
					// Both arrays are sized to the full result count, but entries whose path or ID
					// is null are skipped.
					deviceCount = objUSB.hardwarePathList.Length;
                						
					hardwarePathArray = new string [deviceCount];
					hardwareIDArray = new string [deviceCount];
				
					int ii = 0;

					// ii packs the kept entries at the front while list labels use the original
					// index, e.g. three results with the middle one null show "Model 0" and "Model
					// 2", stored at array slots 0 and 1 with slot 2 left null.
					for (int i=0; i<deviceCount; i++)
					{
						if(objUSB.hardwarePathList[i] != null && objUSB.hardwareIDList[i] != null)
						{   
							lstSelectedPrinter.Items.Add(String.Concat(cmbDeviceName.Text, " ", i));
							hardwarePathArray[ii] = objUSB.hardwarePathList[i].Trim();
							hardwareID = objUSB.hardwareIDList[i].Trim();
							// An ID holding a null character keeps only the text before the first
							// one.
							nullIndex = hardwareID.IndexOf("\0");
							if (nullIndex >= 0)
								hardwareID = hardwareID.Substring(0, nullIndex); 
							hardwareIDArray[ii] =  hardwareID.Trim(); 

							ii++;
						}
					}
				}
				else
				{
					// Only the no-results case clears usbSearching; every other path leaves it
					// set.
					tabctrlMain.SelectedIndex = 1;
					dmErrorProvider.SetError(lstSelectedPrinter, "No USB OPOS Printers connected");
					lblErrorMsg.Text = "No USB OPOS Printers connected";
					lstSelectedPrinter.Focus();
					usbSearching = false;
				}
			}
			catch (Exception err)
			{
				System.Windows.Forms.MessageBox.Show (err.Message.ToString() , "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error) ;
			}
        }

		/// <summary>
		/// Lets only digits and Backspace into the parallel buffer size box.
		/// </summary>
		private void txtParOutBufSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back )
				{
					// Setting Handled drops the key; the Communication tab is brought forward so
					// the box stays in view.
					e.Handled = true;
					tabctrlMain.SelectedIndex = 1;
					txtParOutBufSize.Focus();
				}
			}
			catch (Exception err)
			{
				System.Windows.Forms.MessageBox.Show (err.Message.ToString() , "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error) ;
			}
		}

		/// <summary>
		/// Runs add or update through DoSave and turns any exception into a message box.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
				// These three flags are cleared before every save.
				general = false;
				communication = false;
				config = false;
				DoSave();
			}
			catch (Exception err)
			{
                System.Windows.Forms.MessageBox.Show(err.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}	

		/// <summary>
		/// Replaces the entry named deviceNameModifiable with one written from the form under
		/// deviceName, keeping the USB hardware path and ID when the port type is still USB.
		/// </summary>
		private void UpdateValues ()
		{
			try
			{
				portType    = objRALREVEXConfig.ReadProperty(deviceNameModifiable, constPortType);
				portType    = objRALREVEXConfig.ReadProperty(deviceNameModifiable, constPortType);

				string portTypeUPPER = string.Empty;
				// The switch is case-sensitive, so portTypeUPPER is left empty unless the stored
				// value exactly equals one of the five constants.
				switch(portType)
				{
					case constBluetooth:  
						portTypeUPPER = constBluetooth;
						break;
					case constIPPort:
						portTypeUPPER = constIPPort;
						break;
					case constParallel:
						portTypeUPPER = constParallel;
						break;
					case constSerialPort:
						portTypeUPPER = constSerialPort;
						break;
					case constUSB:
						portTypeUPPER = constUSB;
						break;
				}

				string hardPath = string.Empty;
				string hardID   = string.Empty;
				string cmbUpper = cmbPortType.Text.ToString();
				

				// Same port type as stored: for USB with no new search since usbFlag was last
				// cleared, the stored hardware path and ID are kept for rewriting after the save.
				if(portTypeUPPER.ToUpper().Trim() == cmbUpper.ToUpper().Trim())
				{
					if(cmbPortType.Text.ToUpper().Trim() == constUSB.ToUpper().Trim())
					{
						if(!usbFlag)
						{
							hardPath =  objRALREVEXConfig.GetHardwarePath (deviceNameModifiable);
							hardID   = objRALREVEXConfig.GetHardwareID (deviceNameModifiable);

							hardwarePath = hardPath;
							hardwareID   = hardID;
							flagPressedEvent = true;
						}
					}
				}
				else
				{
					// A changed port type clears flagPressedEvent.
					flagPressedEvent = false;
				}
				string modelName	= cmbDeviceName.Text.ToString();
				
				objReadPrinterNames.GetPrinterLanguage (modelName);
		
				string currentServiceObjectName = string.Empty;

				currentServiceObjectName = serviceObjectName;
				// With updateConfirmed set, the entry to delete and replace is the previously
				// selected node.
				if (updateConfirmed)
				{   
					deviceNameModifiable			= prevNode;
				}

				// The old entry is deleted before the new one is written. If the write fails or
				// throws, the file as it was before the delete is put back.
				string savedConfiguration = System.IO.File.ReadAllText(objRALREVEXConfig.xmlFileName);
				// The entry is removed before the rewrite, so the same name can be written again.
				objRALREVEXConfig.DeleteDevice(deviceNameModifiable);

				bool written = false;
				try
				{
					written = WriteIntoXMLFile(serviceObjectName, deviceName, deviceNameModifiable);
				}
				finally
				{
					if (!written)
					{
						System.IO.File.WriteAllText(objRALREVEXConfig.xmlFileName, savedConfiguration);
						// Reloads the restored file so the in-memory configuration matches it
						// again.
						objRALREVEXConfig.LoadXml(objRALREVEXConfig.xmlFileName);
					}
				}
				// On failure the tree and views are left untouched; an exception still propagates
				// after the restore.
				if (!written)
				{
					return;
				
				}

				hardPath = string.Empty;
				hardID   = string.Empty;

				// The hardware path and ID are rewritten under the new name, as the rewritten
				// entry may carry a different name.
				if(portTypeUPPER.ToUpper().Trim() == cmbUpper.ToUpper().Trim())
				{
					if(cmbPortType.Text.ToUpper().Trim() == constUSB.ToUpper().Trim())
					{
						objRALREVEXConfig.SetDeviceHardwarePath (deviceName, hardwarePath);
						objRALREVEXConfig.SetDeviceHardwareID (deviceName, hardwareID);
					}

				}

				// Marks that an update took place and records the name before the views refresh.
				modifyOccurred = 1;
				
				modifiedName = deviceName;

				this.UpdateAllView();
                tvListDevice.Focus();

				// The tree node is renamed only when the name changed or the update was confirmed.
				if (deviceNameModifiable.ToUpper().Trim() != deviceName.ToUpper().Trim())
				{
					this.UpdatedTree(currentServiceObjectName, deviceNameModifiable, "update", deviceName);
				}
				else if (updateConfirmed)
				{
					this.UpdatedTree(currentServiceObjectName, deviceNameModifiable, "update", deviceName);
				}
                lblErrorMsg.Text = "Zebra OPOS Printer '" + modifiedName + "' updated  ";
				btnApply.Enabled = true;
				tbPOSPrinter.Buttons[1].Pushed = false;
            }
			catch(Exception err)
			{
				throw err;
			}
		}
		
		/// <summary>
		/// Saves the form as an add or an update depending on the Apply button text, "Apply" for an
		/// add and "Update" as set by LoadXMLConfigurationValues.
		/// </summary>
		private void DoSave()
		{
			try
			{
				// prevNode holds the name the entry had when selected; the text box holds the
				// possibly new name.
				deviceNameModifiable   = prevNode;
				modelNameModifiable    = objRALREVEXConfig.ReadProperty (deviceNameModifiable, constModelName);
				operation = btnApply.Text;
				deviceName = (this.txtLogicalName.Text).Trim();

				string modelName = (cmbDeviceName.Text).ToString();
				int numberOfPrinters   = objReadPrinterNames.GetNumberofPrinters();
				string[] deviceNames   = new string[numberOfPrinters];
				string[] printerLanguage = new string[numberOfPrinters];
				objReadPrinterNames.GetDeviceType ( deviceNames,printerLanguage);
				
				// The first catalogue entry with this model and a ZPL or CPCL language sets the
				// service object; without a match serviceObjectName keeps its earlier value.
				for(int j=0;j<numberOfPrinters;j++)
				{
					if (printerLanguage[j].ToUpper().Trim() == constZPLPrinter.ToUpper().Trim() && modelName.ToUpper().Trim() == deviceNames[j].ToUpper().Trim())
					{
						serviceObjectName = "ZPLSO";
						break;
					}
					else if (printerLanguage[j].ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim()&& modelName.ToUpper().Trim() == deviceNames[j].ToUpper().Trim())
					{
						serviceObjectName = "CPCLSO";
						break;
					}
				}

                if (btnApply.Text.ToUpper().Trim() == "Apply".ToUpper().Trim())
				{
                    lblErrorMsg.Text = string.Empty;					
					addedName = deviceName;
					// An empty old name tells Validate and WriteIntoXMLFile that this is a new
					// entry.
					deviceNameModifiable = string.Empty;
					
					if (Validate(serviceObjectName, deviceName, deviceNameModifiable))
					{
						// When the add is already confirmed the dialog is skipped, but the entry
						// is validated again and addConfirmed is cleared after a successful write.
						if (addConfirmed)
						{
							if (Validate(serviceObjectName, deviceName, deviceNameModifiable))
							{
								// A failed write returns before the tree, the views or the status
								// text change.
								if (!WriteIntoXMLFile(serviceObjectName, deviceName, deviceNameModifiable))
								{
									return;

								}

								this.UpdatedTree(serviceObjectName, deviceName, "Insert", deviceName);
								additionOccurred = 1;

								this.UpdateAllView();
								btnCancel.Enabled = false;
                                lblErrorMsg.Text = "'" + deviceName + "' added  ";
								tbPOSPrinter.Buttons[1].Enabled = true;
								addConfirmed = false;
							}
							else
							{
								return;
							}
						}
						else
						{
                            // Without prior confirmation the user is asked first; No ends the save
                            // with nothing written.
                            DialogResult resAdd = MessageBox.Show("Are you sure you want to add '" + addedName + "' ?", "Zebra OPOS Device Manager " + version, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(resAdd == DialogResult.Yes)
							{
								if (!WriteIntoXMLFile(serviceObjectName, deviceName, deviceNameModifiable))
								{
                                    return;
                                }

								this.UpdatedTree(serviceObjectName, deviceName, "Insert", deviceName);
								additionOccurred = 1;

								this.UpdateAllView();
								btnCancel.Enabled = false;
                                lblErrorMsg.Text = "Zebra OPOS Printer '" + deviceName + "' added  ";
								tbPOSPrinter.Buttons[1].Enabled = true;
							}
							if(resAdd == DialogResult.No)
							{
								return;
							}
						}
					}
					else
					{
						return;
					}
				}
                else if (btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim())
				{
                    lblErrorMsg.Text = string.Empty;
					// A failed validation ends the update with nothing written.
					if (Validate(serviceObjectName, deviceName, deviceNameModifiable))
					{
						EnableControls();
						btnApply.Enabled = true;
						// Both names are captured again right before the confirmation dialog.
						deviceNameModifiable   = prevNode;
						deviceName			   = (this.txtLogicalName.Text).Trim();

                        DialogResult res = MessageBox.Show("Are you sure you want to update '" + deviceNameModifiable + "' ?", "Zebra OPOS Device Manager " + version, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

						if(res == DialogResult.Yes)
						{
							// Yes hands off to UpdateValues, which does the delete and rewrite.
							UpdateValues();
							btnCancel.Enabled = false;
						}
						if(res == DialogResult.No)
						{
							try
							{
                                lblErrorMsg.Text = string.Empty;
								// No reloads the stored values, dropping the edits on the form.
								LoadXMLConfigurationValues();
								
                                tvListDevice.Focus();
                                HideErrorProvider();
								btnCancel.Enabled = false;
							}
							catch(Exception err)
							{
								throw err;
							}
						}
					}
				}
				else
				{
					// For any other button text, a fresh node built from prevNode's text is made
					// the selection and the tree gets focus.
					TreeNode treeNodeSaveCancel = new TreeNode(prevNode);
					TreeNode parentNode =	tvListDevice.SelectedNode.PrevNode;
					tvListDevice.SelectedNode = treeNodeSaveCancel;
					tvListDevice.Focus();
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		/// <summary>
		/// Ends the whole process at once with exit code 1, with no further form events.
		/// </summary>
		private void TerminateApplication()
		{
			try
			{
				Environment.Exit(1);
			}
			catch(Exception err)
			{
				throw err;
			}
		}
        #endregion
    }
}
