/*
 * Checks the device configuration form in a fixed order and stops at the first failure. On a
 * failure it switches tabctrlMain to the page that holds the control (0 for name and model, 1 for
 * port settings, 2 for label and printer settings). It then sets the error provider and an error
 * label, focuses the control and returns false. Along the way it copies port and hardware values
 * from the controls into form fields, and these keep what was copied even when a later check
 * fails. The button caption, the updateConfirmed, logicalNameChange and USB search flags choose
 * which checks run, and a full pass returns whatever ValidateKioskProperties returns.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;

namespace DeviceManager
{
	public partial class DeviceManager : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true only when every check below passes and ValidateKioskProperties also returns
		/// true. The name under test is always the logical-name text box's text. Text fields that
		/// reach Convert.ToDecimal, Convert.ToInt32 or Decimal.Parse with non-numeric text throw
		/// instead of returning false.
		/// </summary>
		private bool Validate(string serviceObjectName, string deviceName, string deviceNameModifiable)
		{
			try
			{

				// A name that is empty or only spaces fails before anything else is read.
				if(txtLogicalName.Text.Trim().Length == 0)
				{
					tabctrlMain.SelectedIndex = 0;
					dmErrorProvider.SetError(txtLogicalName, "Enter Logical Device Name");	
					lblErrorMsg.Text = "Enter Logical Device Name";
					txtLogicalName.Focus();
					return false;
				}

				deviceName = txtLogicalName.Text;
				
				// Caption comparisons ignore case and outer spaces, so " apply " matches. In Apply
				// mode the name may not equal, ignoring case and outer spaces, "Zebra OPOS
				// Printer", "cpcl", "zpl" or the two printer constants.
				if(btnApply.Text.ToUpper().Trim() == "Apply".ToUpper().Trim())
				{
					if(deviceName.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim() || deviceName.ToUpper().Trim() == "cpcl".ToUpper().Trim() || deviceName.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim() || deviceName.ToUpper().Trim() == "zpl".ToUpper().Trim() || deviceName.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
					{
						tabctrlMain.SelectedIndex = 0;

						dmErrorProvider.SetError(txtLogicalName, "Logical device name cannot be assigned the service object name");
						lblErrorMsg.Text = "Logical device name cannot be assigned the service object name";
						txtLogicalName.Focus();
						return false;
					}
				}
			
				if(btnApply.Text.ToUpper().Trim() == "Apply".ToUpper().Trim())
				{
					// In Apply mode any name that IsAlreadyExists reports is rejected, with no
					// exception for the device's own name.
					if(IsAlreadyExists(deviceName))
					{
						tabctrlMain.SelectedIndex = 0;

						dmErrorProvider.SetError(txtLogicalName, "Logical device name already exists");
						lblErrorMsg.Text = "Logical device name already exists";
						txtLogicalName.Focus();
						return false;
					}
				}
				
				// In Update mode before confirmation the same five reserved names are refused.
				if(btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim() && updateConfirmed == false)
				{
					if(deviceName.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim() || deviceName.ToUpper().Trim() == "cpcl".ToUpper().Trim() || deviceName.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim() || deviceName.ToUpper().Trim() == "zpl".ToUpper().Trim() || deviceName.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
					{
						tabctrlMain.SelectedIndex = 0;

						dmErrorProvider.SetError(txtLogicalName, "Logical device name cannot be assigned the service object name");
						lblErrorMsg.Text = "Logical device name cannot be assigned the service object name";
						txtLogicalName.Focus();
						return false;
					}
				}

				if(btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim() && updateConfirmed == false)
				{		
					// An existing name is allowed in Update mode when it equals
					// deviceNameModifiable exactly, so a device can keep its own name. For
					// example, editing "Label1" and leaving it as "Label1" passes, but changing it
					// to an existing "Label2" fails. This comparison is case-sensitive and not
					// trimmed.
					if(IsAlreadyExists(deviceName) && deviceNameModifiable != txtLogicalName.Text)
					{
						tabctrlMain.SelectedIndex = 0;

						dmErrorProvider.SetError(txtLogicalName, "Logical device name already exists");
						lblErrorMsg.Text = "Logical device name already exists";
						txtLogicalName.Focus();
						return false;
					}
				}
					

				// After confirmation these name checks run only when logicalNameChange is set.
				if(btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim() && updateConfirmed == true && logicalNameChange == true)
				{
					if(deviceName.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim() || deviceName.ToUpper().Trim() == "cpcl".ToUpper().Trim() || deviceName.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim() || deviceName.ToUpper().Trim() == "zpl".ToUpper().Trim() || deviceName.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
				{
						tabctrlMain.SelectedIndex = 0;

						dmErrorProvider.SetError(txtLogicalName, "Logical device name cannot be assigned the service object name");
						lblErrorMsg.Text = "Logical device name cannot be assigned the service object name";
						txtLogicalName.Focus();
						return false;
					}
				}
				
				if(btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim() && updateConfirmed == true && logicalNameChange == true)
				{
					if(IsAlreadyExists(deviceName))
					{
						tabctrlMain.SelectedIndex = 0;

						dmErrorProvider.SetError(txtLogicalName, "Logical device name already exists");
						lblErrorMsg.Text = "Logical device name already exists";
						txtLogicalName.Focus();
						// Clearing logicalNameChange here means a following call with
						// updateConfirmed still true skips both this block and the reserved-name
						// block above, since both need the flag.
						logicalNameChange = false;
						return false;
					}
				}	

				// Serial and Bluetooth share one set of checks. The values are copied into fields
				// before any check, so the fields are already updated even when one of the checks
				// below fails.
				if(cmbPortType.Text.ToUpper().Trim() == constSerialPort.ToUpper().Trim() || cmbPortType.Text.ToUpper().Trim() == constBluetooth.ToUpper().Trim())
				{
					portName = cmbPortName.Text;
					bitsPerSec = cmbBitsPerSec.Text;
					dataBits = cmbDataBits.Text;
					stopBit = cmbStopBits.Text;
				
					// The parity combo's position, 0 to 4, is mapped to its name. With nothing
					// selected, parity stays as it was.
					switch(cmbParity.SelectedIndex.ToString())
					{
						case "0":
							parity = "None";
							break;
						case "1":
							parity = "Odd";
							break;
						case "2":
							parity = "Even";
							break;
						case "3":
							parity = "Mark";
							break;
						case "4":
							parity = "Space";
							break;
					}

					flowControl = cmbFlowCtrl.Text;
					portType = cmbPortType.Text;
					modelName = cmbDeviceName.Text;

					// The branch is entered only when the port-type text matches a constant, so
					// this fails only when the text matches but no list item is selected.
					if(cmbPortType.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbPortType, "Select Port Type");
						lblErrorMsg.Text = "Select Port Type";
						cmbPortType.Focus();
						return false;
					}
					
					// The port name is judged by its text rather than its selected index, so any
					// non-blank text passes.
					if(portName.Trim().Length == 0)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbPortName, "Select Port Name");
						lblErrorMsg.Text = "Select Port Name";
						cmbPortName.Focus();
						return false;
					}

					if(cmbBitsPerSec.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbBitsPerSec, "Select Bits Per Second");
						lblErrorMsg.Text = "Select Bits Per Second";
						cmbBitsPerSec.Focus();
						return false;
					}

					if(cmbDataBits.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbDataBits, "Select Data Bits");
						lblErrorMsg.Text = "Select Data Bits";
						cmbDataBits.Focus();
						return false;
					}

					if(cmbStopBits.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbStopBits, "Select Stop Bits");
						lblErrorMsg.Text = "Select Stop Bits";
						cmbStopBits.Focus();
						return false;
					}

					if(cmbParity.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbParity, "Select Parity Bits");
						lblErrorMsg.Text = "Select Parity Bits";
						cmbParity.Focus();
						return false;
					}

					if(cmbFlowCtrl.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbFlowCtrl, "Select Flow Control");
						lblErrorMsg.Text = "Select Flow Control";	
						cmbFlowCtrl.Focus();
						return false;
					}

				}

				// The IP path needs either an IP address or a DNS name. The IP text is trimmed
				// here, while the DNS name is kept as typed.
				if(cmbPortType.Text.ToUpper().Trim() == constIPPort.ToUpper().Trim())
				{		
					IPAddress = cmbIPAddress.Text.Trim();
					dnsName = txtDNSName.Text;

					// With no IP address, the DNS name is checked for blank text and then resolved
					// through NetworkPrinterSearch.GetIPAddress. An empty result is taken as an
					// unresolvable name.
					if(IPAddress == string.Empty)
					{
						// Inside this branch the IP part of the test is already true, so only a
						// blank DNS name decides it.
						if(IPAddress.Trim().Length == 0 && txtDNSName.Text.Trim().Length == 0)
						{
							tabctrlMain.SelectedIndex = 1;

							dmErrorProvider.SetError(cmbIPAddress, "Enter IP Address or DNS Name");
							lblErrorMsg.Text = "Enter IP Address or DNS Name";
							cmbIPAddress.Focus();
							return false;
						}

						NetworkPrinterSearch networkPrnSearch = new NetworkPrinterSearch();
						IPAddress = networkPrnSearch.GetIPAddress(dnsName);

						if(IPAddress == string.Empty)
						{
							tabctrlMain.SelectedIndex = 1;

							dmErrorProvider.SetError(txtDNSName, "Please provide valid DNS Name");
							lblErrorMsg.Text = "Please provide valid DNS Name";
							txtDNSName.Focus();
							return false;
						}
					}

					modelName = cmbDeviceName.Text;
					portNumber = txtPortNumber.Text.Trim();
				
					if(cmbPortType.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbPortType, "Select Port Type");
						lblErrorMsg.Text = "Select Port Type";
						cmbPortType.Focus();
						return false;
					}

					// A resolved address goes through the same dotted-quad checks as a typed one.
					if(IPAddress != string.Empty)
					{
						string[] ipAddress = IPAddress.Split('.');
				
						if(ipAddress.Length != 4)
						{
							tabctrlMain.SelectedIndex = 1;

							dmErrorProvider.SetError(cmbIPAddress, "Invalid IP Address");
							lblErrorMsg.Text = "Invalid IP Address";
							cmbIPAddress.Focus();
							return false;
						}

						for(int i = 0; i < ipAddress.Length; i++)
						{
							// Each part may have at most three characters, so "0010" fails here
							// before any parsing.
							if(ipAddress[i].Length > 3)
							{
								tabctrlMain.SelectedIndex = 1;

								dmErrorProvider.SetError(cmbIPAddress, "Invalid IP Address");
								lblErrorMsg.Text = "Invalid IP Address";
								cmbIPAddress.Focus();
								return false;
							}
						}

						for(int i = 0; i < ipAddress.Length; i++)
						{
							int ipSegment;
							// TryParse rejects empty and non-numeric parts. Values above 255 fail,
							// so "256" is rejected while "255" passes.
							if(!Int32.TryParse(ipAddress[i], out ipSegment) || ipSegment > 255)
							{
								tabctrlMain.SelectedIndex = 1;

								dmErrorProvider.SetError(cmbIPAddress, "Invalid IP Address");
								lblErrorMsg.Text = "Invalid IP Address";
								cmbIPAddress.Focus();
								return false;
							}
						}

						// The port number is only required when an IP address is present, and it
						// is checked for emptiness only.
						if(portNumber == string.Empty)
						{
							tabctrlMain.SelectedIndex = 1;

							dmErrorProvider.SetError(txtPortNumber, "Enter Port Number");
							lblErrorMsg.Text = "Enter Port Number";
							txtPortNumber.Focus();
							return false;
						}
					}
				}

				// The parallel port needs a selected port name and an output buffer size.
				if(cmbPortType.Text.ToUpper().Trim() == constParallel.ToUpper().Trim())
				{
					modelName = cmbDeviceName.Text;
					parPortName = cmbParallelPortName.Text;
					parOutBufSize = txtParOutBufSize.Text;
				
					if(cmbParallelPortName.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbParallelPortName, "Select Port Name");
						lblErrorMsg.Text = "Select Port Name";
						cmbParallelPortName.Focus();
						return false;
					}

					if(parOutBufSize.Trim().Length == 0)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(txtParOutBufSize, "Enter Output Buffer Size");
						lblErrorMsg.Text = "Enter Output Buffer Size";
						txtParOutBufSize.Focus();
						return false;
					}
					
					// The buffer size is compared only after the blank check. Non-numeric text
					// makes Convert.ToInt32 throw rather than return false, and a value of 4096
					// itself passes.
					if(Convert.ToInt32(txtParOutBufSize.Text) > 4096)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(txtParOutBufSize, "Output Buffer Size should not exceed '4096'");
						lblErrorMsg.Text = "Output Buffer Size should not exceed '4096'";
						txtParOutBufSize.Focus();
						return false;
					}

					if(cmbPortType.SelectedIndex == -1)
					{
						tabctrlMain.SelectedIndex = 1;

						dmErrorProvider.SetError(cmbPortType, "Select Port Type");
						lblErrorMsg.Text = "Select Port Type";
						cmbPortType.Focus();
						return false;
					}
				}

				
				// For USB the port type is read from the saved configuration of
				// deviceNameModifiable, not from the combo. The portType field therefore ends up
				// holding the stored value.
				if(cmbPortType.Text.ToUpper().Trim() == constUSB.ToUpper().Trim())
				{
					modelName = cmbDeviceName.Text;
				
					portType = objRALREVEXConfig.ReadProperty(deviceNameModifiable, constPortType);

					portType = objRALREVEXConfig.ReadProperty(deviceNameModifiable, constPortType);
					string strComparePortType = string.Empty;
					// Known constants map to themselves. Any other stored value leaves
					// strComparePortType empty, so the comparison below fails.
					switch(portType)
					{
						case constBluetooth:
							strComparePortType = constBluetooth;
							break;
						case constIPPort:
							strComparePortType = constIPPort;
							break;
						case constParallel:
							strComparePortType = constParallel;
							break;
						case constSerialPort:
							strComparePortType = constSerialPort;
							break;
						case constUSB:
							strComparePortType = constUSB;
							break;
					}

					string sHardwarePath = string.Empty;
					string sHardwareID = string.Empty;
					string sPortType = cmbPortType.Text.ToString();

					
					// This branch is entered only when the combo shows USB, so the test is true
					// only when the device is also stored with the USB port type, ignoring case
					// and outer spaces.
					if(strComparePortType.ToUpper().Trim() == sPortType.ToUpper().Trim())
					{
						if(btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim())
						{
							// In Update mode with usbFlag false, the stored hardware path and ID
							// are reused. flagPressedEvent is set so that the "Search Printer"
							// check below is skipped.
							if( cmbPortType.Text.ToUpper().Trim() == constUSB.ToUpper().Trim() && usbFlag == false)
							{
								sHardwarePath = objRALREVEXConfig.GetHardwarePath(deviceNameModifiable);
								sHardwareID   = objRALREVEXConfig.GetHardwareID(deviceNameModifiable);

								hardwarePath = sHardwarePath;
								hardwareID = sHardwareID;
								flagPressedEvent = true;
							}

							// A changed model with an empty result list asks once for a USB
							// search. Setting bAskForSearch makes the next call go past this
							// check.
							if(btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim() && modelName.ToUpper().Trim() != modelNameModifiable.ToUpper().Trim() && bAskForSearch == false && lstSelectedPrinter.Items.Count == 0)
							{
								tabctrlMain.SelectedIndex = 1;

								dmErrorProvider.SetError(lstSelectedPrinter, "Please search the USB Printer");
								lblErrorMsg.Text = "Please search the USB Printer";
								lstSelectedPrinter.Focus();
								bAskForSearch= true;
								return false;
							}
						}
					}
					else
					{
						// A device not stored as USB needs a fresh search, unless hardwarePath is
						// already filled.
						flagPressedEvent = false;
					}

				
					// With no hardware path, a search must be running or done (usbSearching) or
					// flagPressedEvent must be set. If the list has entries, one of them must be
					// selected.
					if(hardwarePath.Trim().Length == 0)
					{
						if(usbSearching == false && flagPressedEvent == false)
						{
							tabctrlMain.SelectedIndex = 1;

							dmErrorProvider.SetError(lstSelectedPrinter, "Search Printer");
							lblErrorMsg.Text = "Search Printer";
							lstSelectedPrinter.Focus();
							return false;
						}

						if(lstSelectedPrinter.SelectedIndex == -1 && lstSelectedPrinter.Items.Count > 0)
						{
							tabctrlMain.SelectedIndex = 1;

							dmErrorProvider.SetError(lstSelectedPrinter, "Select Printer");
							lblErrorMsg.Text = "Select Printer";
							lstSelectedPrinter.Focus();
							return false;
						}

						// Once both conditions pass, the search flags are reset and the result
						// list is emptied for the next validation.
						usbSearching = false;
						flagPressedEvent= false;
						lstSelectedPrinter.Items.Clear();
					}
				}
				else
				{
					// Any port type other than USB drops the stored hardware path and ID.
					hardwarePath = string.Empty;
					hardwareID = string.Empty;
					flagPressedEvent = false;
				}

				// The printer model is checked only after the port checks, even though its control
				// is on tab 0.
				if(cmbDeviceName.SelectedIndex == -1)
				{
					tabctrlMain.SelectedIndex = 0;

					dmErrorProvider.SetError(cmbDeviceName, "Select Printer Model");
					lblErrorMsg.Text = "Select Printer Model";
					cmbDeviceName.Focus();
					return false;
				}
				
				// The unit index picks the limits below: 0 is cm, 1 is dots, 2 is inches and 3 is
				// mm.
				if(cmbUnits.SelectedIndex == -1)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(cmbUnits, "Select Units");
					lblErrorMsg.Text = "Select Units";
					cmbUnits.Focus();
					return false;
				}

				if(txtPageWidth.Text.Trim().Length == 0)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(txtPageWidth, "Enter Label Width");
						lblErrorMsg.Text = "Enter Label Width";
					txtPageWidth.Focus();
					return false;
				}

				// A lone "." is rejected before Convert.ToDecimal sees it. Zero and negative
				// widths fail, while other non-numeric text throws.
				if(txtPageWidth.Text == "." || Convert.ToDecimal(txtPageWidth.Text) <= 0)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(txtPageWidth, "Invalid Label Width");
					lblErrorMsg.Text = "Invalid Label Width";
					txtPageWidth.Focus();
					return false;
				}

				// Unit = Centimeter

				if(cmbUnits.SelectedIndex == 0)
				{
					if(txtPageWidth.Text == ".")
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Invalid Label Width");
						lblErrorMsg.Text = "Invalid Label Width";
						txtPageWidth.Focus();
						return false;
					}

					// The width limit is 400 cm, the same length as the 4000 mm limit used further
					// down.
					if(Convert.ToDecimal(txtPageWidth.Text) > 400)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Label Width should not exceed maximum limit of 400 cm");
						lblErrorMsg.Text = "Label Width should not exceed maximum limit of 400 cm";
						txtPageWidth.Focus();
						return false;
					}
				}
				
				// Unit = Dots
				else if(cmbUnits.SelectedIndex == 1)
				{
					// The dots branch has no "." test of its own and relies on the check above.
					if(Convert.ToDecimal(txtPageWidth.Text) > 32000)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Label Width should not exceed maximum limit of 32000 dots");
						lblErrorMsg.Text = "Label Width should not exceed maximum limit of 32000 dots";
						txtPageWidth.Focus();
						return false;
					}
				}

				// Unit = Inch
				else if(cmbUnits.SelectedIndex == 2)
				{
					if(txtPageWidth.Text == ".")
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Invalid Label Width");
						lblErrorMsg.Text = "Invalid Label Width";
						txtPageWidth.Focus();
						return false;
					}

					// The width limit in inches is 160.
					if(Convert.ToDecimal(txtPageWidth.Text) > 160)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Label Width should not exceed maximum limit of 160 inches");
						lblErrorMsg.Text = "Label Width should not exceed maximum limit of 160 inches";
						txtPageWidth.Focus();
						return false;
					}
				}

				// Unit = Millimeter
				else if(cmbUnits.SelectedIndex == 3)
				{
					if(txtPageWidth.Text == ".")
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Invalid Label Width");
						lblErrorMsg.Text = "Invalid Label Width";
						txtPageWidth.Focus();
						return false;
					}

					// The width limit in millimetres is 4000, and a value exactly at the limit
					// passes.
					if(Convert.ToDecimal(txtPageWidth.Text) > 4000)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtPageWidth, "Label Width should not exceed maximum limit of 4000 mm");
						lblErrorMsg.Text = "Label Width should not exceed maximum limit of 4000 mm";
						txtPageWidth.Focus();
						return false;
					}
				}

				// Outside Continuous mode the length must be present and positive. The field's
				// name in the message comes from lblLength, so it follows that label's current
				// text.
				if(cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
				{
					if(txtLabelLength.Text.Trim().Length == 0)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Enter " + lblLength.Text);
						lblErrorMsg.Text = "Enter " + lblLength.Text;
						txtLabelLength.Focus();
						return false;
					}

					if(txtLabelLength.Text == "." || Convert.ToDecimal(txtLabelLength.Text) <= 0)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Invalid " + lblLength.Text);
						lblErrorMsg.Text = "Invalid " + lblLength.Text;
						txtLabelLength.Focus();
						return false;
					}
				}
				// Unit = Centimeter
				if(cmbUnits.SelectedIndex == 0)
				{
					// These length limits run in every mode. In Continuous mode no blank check
					// comes first, so an empty or non-numeric length makes Convert.ToDecimal
					// throw.
					if(txtLabelLength.Text == ".")
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Invalid " + lblLength.Text);
						lblErrorMsg.Text = "Invalid " + lblLength.Text;
						txtLabelLength.Focus();
						return false;
					}

					if(Convert.ToDecimal(txtLabelLength.Text) > 400)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Label Height/Max Print Area should not exceed maximum limit of 400 cm");
						lblErrorMsg.Text = "Label Height/Max Print Area should not exceed maximum limit of 400 cm";
						txtLabelLength.Focus();
						return false;
					}
				}

				// Unit = Dots
				else if(cmbUnits.SelectedIndex == 1)
				{
					// The length limit in dots is 32000.
					if(Convert.ToDecimal(txtLabelLength.Text) > 32000)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Label Height/Max Print Area should not exceed maximum limit of 32000 dots");
						lblErrorMsg.Text = "Label Height/Max Print Area should not exceed maximum limit of 32000 dots";
						txtLabelLength.Focus();
						return false;
					}
				}

				// Unit = Inch
				else if(cmbUnits.SelectedIndex == 2)
				{
					if(txtLabelLength.Text == ".")
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Invalid " + lblLength.Text);
						lblErrorMsg.Text = "Invalid " + lblLength.Text;
						txtLabelLength.Focus();
						return false;
					}

					// The length limit in inches is 160.
					if(Convert.ToDecimal(txtLabelLength.Text) > 160)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Label Height/Max Print Area should not exceed maximum limit of 160 inches");
						lblErrorMsg.Text = "Label Height/Max Print Area should not exceed maximum limit of 160 inches";
						txtLabelLength.Focus();
						return false;
					}
				}

				// Unit = Millimeter
				else if(cmbUnits.SelectedIndex == 3)
				{
					if(txtLabelLength.Text == ".")
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Invalid " + lblLength.Text);
						lblErrorMsg.Text = "Invalid " + lblLength.Text;
						txtLabelLength.Focus();
						return false;
					}

					// The length limit in millimetres is 4000.
					if(Convert.ToDecimal(txtLabelLength.Text) > 4000)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelLength, "Label Height/Max Print Area should not exceed maximum limit of 4000 mm");
						lblErrorMsg.Text = "Label Height/Max Print Area should not exceed maximum limit of 4000 mm";
						txtLabelLength.Focus();
						return false;
					}
				}

				// Darkness and polling interval are tested for blank text before they are parsed
				// below.
				if(txtDarkness.Text.Trim().Length == 0)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(txtDarkness, "Enter Darkness");
						lblErrorMsg.Text = "Enter Darkness";
					txtDarkness.Focus();
					return false;
				}
			
				if(txtPollingInterval.Text.Trim().Length == 0)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(txtPollingInterval, "Enter Polling Interval");
						lblErrorMsg.Text = "Enter Polling Interval";
					txtPollingInterval.Focus();
					return false;
				}
			
				// For CPCLSO the darkness range is fixed at 0 to 3, with both ends allowed, so 3
				// passes and 3.5 fails.
				if(serviceObjectName.ToUpper().Trim() == "CPCLSO".ToUpper().Trim())
				{			
					decimal minValue = 0;
					decimal maxValue = 3;

					if(Decimal.Parse(txtDarkness.Text) < minValue || Decimal.Parse(txtDarkness.Text) > maxValue)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtDarkness, "Darkness range should be between " + minValue.ToString() + " and " + maxValue.ToString());
						lblErrorMsg.Text = "Darkness range should be between " + minValue.ToString() + " and " + maxValue.ToString();
						txtDarkness.Focus();	
						return false;	
					}
				
					// On a pass the darkness error and the shared error label are cleared.
					dmErrorProvider.SetError(txtDarkness, string.Empty);
					lblErrorMsg.Text = string.Empty;
				}
				else
				{
					// Other service objects take the darkness range from the control's own Minimum
					// and Maximum.
					decimal minValue = txtDarkness.Minimum;
					decimal maxValue = txtDarkness.Maximum;

					if(Decimal.Parse(txtDarkness.Text) < minValue || Decimal.Parse(txtDarkness.Text) > maxValue)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtDarkness, "Darkness range should be between " + minValue.ToString() + " and " + maxValue.ToString());
						lblErrorMsg.Text = "Darkness range should be between " + minValue.ToString() + " and " + maxValue.ToString();
						txtDarkness.Focus();	
						return false;	
					}
				
					dmErrorProvider.SetError(txtDarkness, string.Empty);
					lblErrorMsg.Text = string.Empty;
				}

				// The polling range also comes from the control's Minimum and Maximum. Its message
				// goes to lblErrorMsg1 rather than lblErrorMsg.
				decimal minPolValue = txtPollingInterval.Minimum;
				decimal maxPolValue = txtPollingInterval.Maximum;

				if(Decimal.Parse(txtPollingInterval.Text) < minPolValue || Decimal.Parse(txtPollingInterval.Text) > maxPolValue)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(txtPollingInterval, "Polling Interval range should be between " + minPolValue.ToString() + " and " + maxPolValue.ToString());
					lblErrorMsg1.Text = "Polling Interval range should be between " + minPolValue.ToString() + " and " + maxPolValue.ToString();
					txtPollingInterval.Focus();	
					return false;	
				}
				
				dmErrorProvider.SetError(txtPollingInterval, string.Empty);
				lblErrorMsg1.Text = string.Empty;

				if(cmbPrintSpeed.SelectedIndex == -1)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(cmbPrintSpeed, "Select Print Speed.");
					lblErrorMsg.Text = "Select Print Speed.";
					cmbPrintSpeed.Focus();
					return false;
				}

				// For ZPLSO the check boxes are turned into the "On"/"Off" and "Yes"/"No" strings
				// stored in fields. The notify box is also shown or hidden here, so validation
				// changes the UI as well.
				if(serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
				{
					if( chkMirrorImage.Checked != true)
					{
						mirrorImage = "Off";
					}
					else
					{
						mirrorImage = "On";
					}

					if( chkIsCutterEquipped.Checked != true)
					{
						// Without a cutter, notification is hidden, disabled and stored as "No".
						isCutterEquipped = "No";
						chkNotify.Visible = false;
						chkNotify.Enabled  = false;
						notifyTearOff = "No";
					}
					else if(chkIsCutterEquipped.Checked == true)
					{
						isCutterEquipped = "Yes";

						// This comparison is case-sensitive, so only the exact text "ZPLSO" hides
						// the notify box and stores "No" here.
						if(serviceObjectName == "ZPLSO")
						{			
							chkNotify.Enabled  = false;
							chkNotify.Visible = false;
							notifyTearOff = "No";
						}
						else if(serviceObjectName.ToUpper().Trim() == "CPCLSO".ToUpper().Trim())
						{
							if(cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim() && cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
							{
								chkNotify.Visible = true;
								chkNotify.Enabled  = true;
							}
						}
					}

					// An operation mode is required only for ZPLSO, and it is judged by its text.
					if(cmbOperationMode.Text.Trim().Length == 0)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(cmbOperationMode, "Select Operation Mode");
						lblErrorMsg.Text = "Select Operation Mode";
						cmbOperationMode.Focus();
						return false;
					}
				}
				
					// Label Home (Left) is required for every service object and in every mode.
					if(txtLabelHomeLeft.Text.Trim().Length == 0)
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelHomeLeft, "Enter Label Home (Left)");	
						lblErrorMsg.Text = "Enter Label Home (Left)";
						txtLabelHomeLeft.Focus();
						return false;
					}

					// Unit = Centimeter
					if(cmbUnits.SelectedIndex == 0)
					{
						if(txtLabelHomeLeft.Text == ".")
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Invalid Label Home (Left)");	
							lblErrorMsg.Text = "Invalid Label Home (Left)";
							txtLabelHomeLeft.Focus();
							return false;
						}

						if(Convert.ToDecimal(txtLabelHomeLeft.Text) > 400)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Label Home (Left) should not exceed maximum limit of 400 cm");
							lblErrorMsg.Text = "Label Home (Left) should not exceed maximum limit of 400 cm";
							txtLabelHomeLeft.Focus();
							return false;
						}
					}
					// Unit = Dots
					else if(cmbUnits.SelectedIndex == 1)
					{
						// The dots branch again has no "." test, and a value of exactly 32000
						// passes.
						if(Convert.ToDecimal(txtLabelHomeLeft.Text) > 32000)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Label Home (Left) should not exceed maximum limit of 32000 dots");
							lblErrorMsg.Text = "Label Home (Left) should not exceed maximum limit of 32000 dots";
							txtLabelHomeLeft.Focus();
							return false;
						}
					}

					// Unit = Inch
					else if(cmbUnits.SelectedIndex == 2)
					{
						if(txtLabelHomeLeft.Text == ".")
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Invalid Label Home (Left)");	
							lblErrorMsg.Text = "Invalid Label Home (Left)";
							txtLabelHomeLeft.Focus();
							return false;
						}

						if(Convert.ToDecimal(txtLabelHomeLeft.Text) > 160)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Label Home (Left) should not exceed maximum limit of 160 inches");
							lblErrorMsg.Text = "Label Home (Left) should not exceed maximum limit of 160 inches";
							txtLabelHomeLeft.Focus();
							return false;
						}
					}

					// Unit = Millimeter
					else if(cmbUnits.SelectedIndex == 3)
					{
						if(txtLabelHomeLeft.Text == ".")
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Invalid Label Home (Left)");	
							lblErrorMsg.Text = "Invalid Label Home (Left)";
							txtLabelHomeLeft.Focus();
							return false;
						}

						if(Convert.ToDecimal(txtLabelHomeLeft.Text) > 4000)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeLeft, "Label Home (Left) should not exceed maximum limit of 4000 mm");
							lblErrorMsg.Text = "Label Home (Left) should not exceed maximum limit of 4000 mm";
							txtLabelHomeLeft.Focus();
							return false;
						}
					}

					// Left may equal the width but not exceed it. Both boxes use the same units,
					// so with a width of 4, a left of 4 passes and 4.5 fails.
					if(Convert.ToDecimal(txtLabelHomeLeft.Text) > Convert.ToDecimal(txtPageWidth.Text))
					{
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelHomeLeft, "Label Home (Left) should be less than Label Width");	
						lblErrorMsg.Text = "Label Home (Left) should be less than Label Width";
						txtLabelHomeLeft.Focus();
						return false;
					}

				// Top
					if(cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim() && txtLabelHomeTop.Text.Trim().Length == 0)
					{
						// Top is required only outside Continuous mode.
						tabctrlMain.SelectedIndex = 2;

						dmErrorProvider.SetError(txtLabelHomeTop, "Enter Label Home (Top)");	
						lblErrorMsg.Text = "Enter Label Home (Top)";
						txtLabelHomeTop.Focus();
						return false;
					}

					// Unit = Centimeter
					if(cmbUnits.SelectedIndex == 0)
					{
						// The top limits run in every mode. In Continuous mode an empty Top makes
						// Convert.ToDecimal throw.
						if(txtLabelHomeTop.Text == ".")
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Invalid Label Home (Top)");	
							lblErrorMsg.Text = "Invalid Label Home (Top)";
							txtLabelHomeTop.Focus();
							return false;
						}

						if(Convert.ToDecimal(txtLabelHomeTop.Text) > 400)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Label Home (Top) should not exceed maximum limit of 400 cm");
							lblErrorMsg.Text = "Label Home (Top) should not exceed maximum limit of 400 cm";
							txtLabelHomeTop.Focus();
							return false;
						}
					}
						// Unit = Dots
					else if(cmbUnits.SelectedIndex == 1)
					{
						// The top limit in dots is 32000.
						if(Convert.ToDecimal(txtLabelHomeTop.Text) > 32000)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Label Home (Top) should not exceed maximum limit of 32000 dots");
							lblErrorMsg.Text = "Label Home (Top) should not exceed maximum limit of 32000 dots";
							txtLabelHomeTop.Focus();
							return false;
						}
					}
						// Unit = Inch
					else if(cmbUnits.SelectedIndex == 2)
					{
						if(txtLabelHomeTop.Text == ".")
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Invalid Label Home (Top)");	
							lblErrorMsg.Text = "Invalid Label Home (Top)";
							txtLabelHomeTop.Focus();
							return false;
						}

						// The top limit in inches is 160.
						if(Convert.ToDecimal(txtLabelHomeTop.Text) > 160)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Label Home (Top) should not exceed maximum limit of 160 inches");
							lblErrorMsg.Text = "Label Home (Top) should not exceed maximum limit of 160 inches";
							txtLabelHomeTop.Focus();
							return false;
						}
					}

					// Unit = Millimeter
					else if(cmbUnits.SelectedIndex == 3)
					{
						if(txtLabelHomeTop.Text == ".")
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Invalid Label Home (Top)");	
							lblErrorMsg.Text = "Invalid Label Home (Top)";
							txtLabelHomeTop.Focus();
							return false;
						}

						// The top limit in millimetres is 4000.
						if(Convert.ToDecimal(txtLabelHomeTop.Text) > 4000)
						{
							tabctrlMain.SelectedIndex = 2;

							dmErrorProvider.SetError(txtLabelHomeTop, "Label Home (Top) should not exceed maximum limit of 4000 mm");
							lblErrorMsg.Text = "Label Home (Top) should not exceed maximum limit of 4000 mm";
							txtLabelHomeTop.Focus();
							return false;
						}
					}

				// The && stops evaluation in Continuous mode, so neither box is parsed there.
				// Otherwise Top may equal the length but not exceed it.
				if(cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim() && Convert.ToDecimal(txtLabelHomeTop.Text) > Convert.ToDecimal(txtLabelLength.Text))
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(txtLabelHomeTop, "Label Home (Top) should be less than Label Height/Max Print Area");	
					lblErrorMsg.Text = "Label Home (Top) should be less than Label Height/Max Print Area";
					txtLabelHomeTop.Focus();
					return false;
				}

				// Media type must be chosen. Like the remaining checks, it reports on tab 2.
				if(cmbMediaType.SelectedIndex == -1)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(cmbMediaType, "Select Media Type");
					lblErrorMsg.Text = "Select Media Type";
					cmbMediaType.Focus();
					return false;
				}
			
				// cmbMode.Text was already used above. An empty mode text therefore counted as not
				// Continuous, and the length and top checks ran before this selection check.
				if(cmbMode.SelectedIndex == -1)
				{
					tabctrlMain.SelectedIndex = 2;

					dmErrorProvider.SetError(cmbMode, "Select Tracking Mode");
					lblErrorMsg.Text = "Select Tracking Mode";
					cmbMode.Focus();
					return false;				
				}

				// Every form check has passed at this point, so the result comes only from the
				// kiosk property checks.
				return ValidateKioskProperties();
			}
			catch(Exception err)
			{
				// Parse failures from the conversions above, and any error from the helper calls,
				// reach the caller through this rethrow.
				throw err;
			}
		}
	}
}
