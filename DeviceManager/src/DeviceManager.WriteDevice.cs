/*
 * Checks the kiosk printer settings typed into the form, writes one printer's full configuration
 * through objRALREVEXConfig and the registry, and reloads the port defaults when the interface
 * changes. These methods share state through form fields. LoadValuesForInterfaceChange fills
 * fields such as stopBit, dataBits, parity, bitsPerSec, portName, portNumber and parOutBufSize.
 * WriteIntoXMLFile later reads those fields and can change portName, IPAddress and parPortName.
 * WriteIntoXMLFile writes the kiosk text boxes only in kiosk operation mode, and those are the
 * same six boxes that ValidateKioskProperties range-checks.
 */
using System;
using CustomInstaller;
using GallaTia;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace DeviceManager
{
	public partial class DeviceManager: Form 
	{
		#region Kiosk printer XML CONSTANTS

		/// <summary>
		/// Removes the error icons from the six kiosk text boxes and empties the error label, so no
		/// marker is left over from an earlier failed check.
		/// </summary>
		private void ClearKioskErrorProvider()
		{
			dmErrorProvider.SetError(this.txtRetractTimeout,string.Empty);
			dmErrorProvider.SetError(this.txtUncutAmount,string.Empty);
			dmErrorProvider.SetError(this.txtCutMargin,string.Empty);
			dmErrorProvider.SetError(this.txtPresenterLoopLength,string.Empty);
			dmErrorProvider.SetError(this.txtPresentLength,string.Empty);
			dmErrorProvider.SetError(this.txtWallCompensation,string.Empty);
			lblErrorMsg.Text=string.Empty;
		}

		/// <summary>
		/// Checks the six kiosk fields in a fixed order and stops at the first bad one. For that
		/// field it selects tab 3, sets the error icon and label, focuses the box and returns
		/// false. Empty or blank text is caught before conversion. Non-numeric text makes Convert
		/// throw, and the exception is rethrown to the caller instead of returning false.
		/// </summary>
		private bool ValidateKioskProperties()
		{
			try
			{
				ClearKioskErrorProvider();				


				//1. Retract timeout..
				if(txtRetractTimeout.Text.Trim().Length==0)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtRetractTimeout,"Enter Retract Timeout");
					lblErrorMsg.Text="Enter Retract Timeout";
					txtRetractTimeout.Focus();
					return false;
				}

				// The retract timeout must be a whole number from 0 to 300 inclusive. Text such as
				// "12.5" fails Convert.ToInt32 and throws.
				int iCrID=Convert.ToInt32(txtRetractTimeout.Text);

				if(iCrID<0 || iCrID>300)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtRetractTimeout,"Enter Valid Retract Timeout[0-300]");
					lblErrorMsg.Text="Enter Valid Retract Timeout[0-300]";
					txtRetractTimeout.Focus();
					return false;
				}

				//2. Uncut amount.
				if(txtUncutAmount.Text.Trim().Length==0)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtUncutAmount,"Enter Uncut Amount");
					lblErrorMsg.Text="Enter Uncut Amount";
					txtUncutAmount.Focus();
					return false;
				}

				double dCutAmount=Convert.ToDouble(txtUncutAmount.Text);

				// Zero is accepted as a special value; any other value must be from 10 to 60
				// inclusive. For example, 0 passes, 5 fails and 60.0 passes.
				if(dCutAmount!=0 && (dCutAmount<10 || dCutAmount>60.0))
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtUncutAmount,"Enter Valid UnCut Amount[0,10-60]");
					lblErrorMsg.Text="Enter Valid UnCut Amount[0,10-60]";
					txtUncutAmount.Focus();
					return false;
				}


				//3. Cut Margin.
				if(txtCutMargin.Text.Trim().Length==0)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtCutMargin,"Enter Cut Margin");
					lblErrorMsg.Text="Enter Cut Margin";
					txtCutMargin.Focus();
					return false;
				}

				double dCutMargin=Convert.ToDouble(txtCutMargin.Text);

				// Unlike the uncut amount, zero is not allowed here; the margin must be from 2 to
				// 9 inclusive, so 0 or 9.5 fails.
				if((dCutMargin<2 || dCutMargin>9))
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtCutMargin,"Enter Valid Cut Margin[2-9]");
					lblErrorMsg.Text="Enter Valid Cut Margin[2-9]";
					txtCutMargin.Focus();
					return false;
				}

				//4. Presenter Loop Length.
				if(txtPresenterLoopLength.Text.Trim().Length==0)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtPresenterLoopLength,"Enter Presenter Loop Length");
					lblErrorMsg.Text="Enter Presenter Loop Length";
					txtPresenterLoopLength.Focus();
					return false;
				}

				double dPresLoopLength=Convert.ToDouble(txtPresenterLoopLength.Text);

				// Accepts 0, or any value from 3 to 1023 inclusive; for example, 2 fails and 1023
				// passes.
				if(dPresLoopLength!=0 && (dPresLoopLength<3 || dPresLoopLength>1023))
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtPresenterLoopLength,"Enter Valid Presenter Loop Length[0,3-1023]");
					lblErrorMsg.Text="Enter Valid Presenter Loop Length[0,3-1023]";
					txtPresenterLoopLength.Focus();
					return false;
				}

				//5. Present Length.
				if(txtPresentLength.Text.Trim().Length==0)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtPresentLength,"Enter  Present Length");
					lblErrorMsg.Text="Enter  Present Length";
					txtPresentLength.Focus();
					return false;
				}

				double dPresLength=Convert.ToDouble(txtPresentLength.Text);

				// Accepts 0 to 255 inclusive, and fractions are accepted because the value is read
				// as a double.
				if(dPresLength<0 || dPresLength>255)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtPresentLength,"Enter Valid Present Length[0-255]");
					lblErrorMsg.Text="Enter Valid Present Length[0-255]";
					txtPresentLength.Focus();
					return false;
				}

				//6. WallCompensation.
				if(txtWallCompensation.Text.Trim().Length==0)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtWallCompensation,"Enter Kiosk Wall Compensation");
					lblErrorMsg.Text="Enter Kiosk Wall Compensation";
					txtWallCompensation.Focus();
					return false;
				}

				double dWallCompensation=Convert.ToDouble(txtWallCompensation.Text);

				// Same 0 to 255 range. WriteIntoXMLFile stores this value under the property name
				// "presentlengthadd".
				if(dWallCompensation<0 || dWallCompensation>255)
				{
					tabctrlMain.SelectedIndex=3;
					dmErrorProvider.SetError(this.txtWallCompensation,"Enter Valid Kiosk Wall Compensation[0-255]");
					lblErrorMsg.Text="Enter Valid Kiosk Wall Compensation[0-255]";
					txtWallCompensation.Focus();
					return false;
				}

			}

			catch(Exception ex)
			{
				// Any exception, including a FormatException from the conversions above, goes to
				// the caller.
				throw ex;
			}
			return true;
		}

		#endregion 

		#region WriteIntoXMLFile

		/// <summary>
		/// This function will be responsible for writing the values of different device properties 
		/// into the xml file.
		/// </summary>
		private bool WriteIntoXMLFile(string serviceObjectName, string deviceName, string deviceNameModifiable)
		{
			// Sends the device properties through the branch for the selected port type, then
			// writes the settings shared by every printer, saves the XML, updates the registry
			// and, in kiosk mode, adds the kiosk properties. It returns false only from the USB
			// search prompt below.
			try
			{
				// Port types are compared trimmed and without regard to case. Serial and Bluetooth
				// share this branch.
				if(cmbPortType.Text.ToUpper().Trim() == constSerialPort.ToUpper().Trim() || cmbPortType.Text.ToUpper().Trim() == constBluetooth.ToUpper().Trim())
				{
					// adding the device object in the xml file.
					// making the name of the portname because there may be the possibility
					// that the logical name that has been obtained from the registry to get used
					// by some other device as by default we are proposing the same logical name to
					// the device.
					//
					string tempPortName = portName;
					// If another device already uses this port as its hardware path, this device's
					// path gets its own name as a suffix. For example, COM1 in use for device P1
					// gives COM1_P1.
					if ( objRALREVEXConfig.IsHardwarePathExist(portName) )
					{
						// This changes the portName field itself, so the suffixed value stays in
						// the form after this call.
						portName = portName + "_" + deviceName;
					}
					objRALREVEXConfig.AddDeviceObject(serviceObjectName, deviceName, portName);
					// The PortName property keeps the name without the suffix, taken from
					// tempPortName, while the device object carries the suffixed path.
					objRALREVEXConfig.WriteProperty(deviceName, constPortName, tempPortName);
					objRALREVEXConfig.WriteProperty(deviceName, constPortType, cmbPortType.Text);
					objRALREVEXConfig.WriteProperty(deviceName, constStopBits, stopBit);
					objRALREVEXConfig.WriteProperty(deviceName, constDataBits, dataBits);
					objRALREVEXConfig.WriteProperty(deviceName, constParity, parity);
					// Flow control is stored as the combo's selected index, not its text.
					objRALREVEXConfig.WriteProperty(deviceName, constFlowControl, cmbFlowCtrl.SelectedIndex.ToString().Trim());
					objRALREVEXConfig.WriteProperty(deviceName, constBaudRate, bitsPerSec);
					objRALREVEXConfig.WriteProperty(deviceName, constModelName, modelName);
					objRALREVEXConfig.WriteProperty(deviceName, constInterface, cmbPortType.Text.ToUpper());
					objRALREVEXConfig.WriteProperty(deviceName, constTimeOut, constTimeOutValue);
				}
				if(cmbPortType.Text.ToUpper().Trim() == constIPPort.ToUpper().Trim())
				{
					// adding the device object in the xml file.
					// making the name of the portname because there may be the possibility
					// that IP address to get used by some other device. 
					string tempIPAddress = IPAddress;
					if ( objRALREVEXConfig.IsHardwarePathExist(IPAddress) )
					{
						IPAddress = IPAddress + "_" + deviceName;
					}
					objRALREVEXConfig.AddDeviceObject(serviceObjectName, deviceName, IPAddress);
					objRALREVEXConfig.WriteProperty(deviceName, constPortType, cmbPortType.Text);
					objRALREVEXConfig.WriteProperty(deviceName, constPortName, tempIPAddress);
					objRALREVEXConfig.WriteProperty(deviceName, constModelName, modelName);
					objRALREVEXConfig.WriteProperty(deviceName, constDNSName, dnsName);
					if(cmbPortType.Text.ToUpper().Trim()== constIPPort.ToUpper().Trim())
					{
						// The outer condition already holds inside this branch, so Interface is
						// written as the literal ETHERNET.
						objRALREVEXConfig.WriteProperty(deviceName, constInterface, "ETHERNET");
					}
					else
					{
						objRALREVEXConfig.WriteProperty(deviceName, constInterface, cmbPortType.Text.ToUpper());
					}
					objRALREVEXConfig.WriteProperty(deviceName, constPortNumber, portNumber);


				}
				if(cmbPortType.Text.ToUpper().Trim() == constParallel.ToUpper().Trim())
				{
					// adding the device object in the xml file.
					// making the name of the portname because there may be the possibility
					// that printer port LPT1 to get used by some other device. 
					string temParPortName = parPortName;
					// The check adds the colon because stored parallel paths carry one.
					if ( objRALREVEXConfig.IsHardwarePathExist(parPortName+":") )
					{
						parPortName = parPortName + "_" + deviceName;
					}

					// The colon is added to both names after the suffix. For example, LPT1 in use
					// for P1 gives the path LPT1_P1: and the PortName LPT1:, and parPortName keeps
					// the colon afterwards.
					parPortName = parPortName + ":";
					temParPortName = temParPortName + ":";

					objRALREVEXConfig.AddDeviceObject(serviceObjectName, deviceName, parPortName);
					objRALREVEXConfig.WriteProperty(deviceName, constPortType, cmbPortType.Text);
					objRALREVEXConfig.WriteProperty(deviceName, constModelName, modelName);
					objRALREVEXConfig.WriteProperty(deviceName, constPortName, temParPortName);
					objRALREVEXConfig.WriteProperty(deviceName, constParOutBufSize, parOutBufSize);
					objRALREVEXConfig.WriteProperty(deviceName, constInterface, cmbPortType.Text.ToUpper());

				}

				if(cmbPortType.Text.ToUpper().Trim() == constUSB.ToUpper().Trim())	//if the printer port is USB
				{
					// If the USB hardware path is already registered, only a logical name for this
					// model and device is added, and no new device object is created.
					if(objRALREVEXConfig.IsHardwarePathExist(hardwarePath))
					{
						// we are here because we have not chanaged the interface and
						// we do not need to change anything.
						objRALREVEXConfig.AddMultiLogicalName(modelName, deviceName, hardwarePath);
					}
					else
					{
						// Show an error message if the following conditions occur.
						// We are in update mode and the printer model is changed.and Selected printer is none.	
			
						if(btnApply.Text.ToUpper().Trim() =="Update".ToUpper().Trim() && modelName.ToUpper().Trim() != modelNameModifiable.ToUpper().Trim()  && lstSelectedPrinter.Items.Count==0)
						{
							// Only the first attempt is blocked. It asks for a USB search on tab
							// 1, restores the previous model and device mapping on the existing
							// path, and sets bAskForSearch so that a second press goes on to write
							// the device.
							if(!bAskForSearch)
							{
								tabctrlMain.SelectedIndex = 1;
								dmErrorProvider.SetError(this.lstSelectedPrinter,"Please search the USB Printer");
								lblErrorMsg.Text="Please search the USB Printer";
								lstSelectedPrinter.Focus();
								objRALREVEXConfig.AddMultiLogicalName(modelNameModifiable, deviceNameModifiable, hardwarePath);
								bAskForSearch = true;
								return false;
							}
						}	
				
						// The USB constant fills the path slot of the device object, and the real
						// hardwarePath and hardwareID are set separately right after.
						objRALREVEXConfig.AddDeviceObject(serviceObjectName, deviceName, constUSB);
						objRALREVEXConfig.SetDeviceHardwarePath(deviceName, hardwarePath);
						objRALREVEXConfig.SetDeviceHardwareID(deviceName, hardwareID);
						objRALREVEXConfig.WriteProperty(deviceName, constInterface, cmbPortType.Text.ToUpper());
						objRALREVEXConfig.SetEnabled(deviceName, constYes);
						// The device is written as enabled, with PnP set to the no constant.
						objRALREVEXConfig.SetPnP(deviceName, constNo);
						objRALREVEXConfig.WriteProperty(deviceName, constPortType, cmbPortType.Text);
						objRALREVEXConfig.WriteProperty(deviceName, constModelName, modelName);
					}
				}
				//if more than one printer is searched, write the selected one, else
				//write the only one printer
				if (lstSelectedPrinter.Items.Count > 1)
				{
					// This runs for every port type. With more than one entry the list needs a
					// selected item; otherwise the list's Text is stored.
					objRALREVEXConfig.WriteProperty(deviceName, constUSBListBox, lstSelectedPrinter.SelectedItem.ToString());
				}
				else
				{
					objRALREVEXConfig.WriteProperty(deviceName, constUSBListBox, lstSelectedPrinter.Text.ToString());
				}
				//write the rest of the things that all printers possess
				string unit;
				// The stored unit is the selected item's text, while the index chooses the factor
				// below.
				unit = cmbUnits.SelectedItem.ToString().Trim();
				// Each case multiplies the four text boxes in place, so the boxes show converted
				// values afterwards and a second run without reloading would multiply them again.
				// An index outside 0 to 3 converts nothing.
				switch(cmbUnits.SelectedIndex)
				{
					case 0:
						// we are here, the unit is in in.
						// as internally we are supposed to maintain the values in the dots/mm.
						// we need to convert this values into the dots/mm
						//U.are here bcoz ALready we store the value of lable LAbelLength and PageWidth in CreatePrinterProperties
						//function in inches. So we need to convert it to dot/mm HERE before writing into XML

						//Here we have assumed 1 inch= 80 dot only

						txtLabelLength.Text=System.Convert.ToString(System.Convert.ToDecimal(80) *System.Convert.ToDecimal(txtLabelLength.Text.ToString())).Trim();
						// For example, a label length of 2.5 becomes 80 × 2.5 = 200.0, because
						// decimal multiplication keeps the scale of the input.
						txtPageWidth.Text=System.Convert.ToString(System.Convert.ToDecimal(80) * System.Convert.ToDecimal(txtPageWidth.Text.ToString())).Trim();
						txtLabelHomeLeft.Text=System.Convert.ToString(System.Convert.ToDecimal(80) * System.Convert.ToDecimal(txtLabelHomeLeft.Text.ToString())).Trim();
						txtLabelHomeTop.Text=System.Convert.ToString(System.Convert.ToDecimal(80) * System.Convert.ToDecimal(txtLabelHomeTop.Text.ToString())).Trim();
						break;

					case 1:
						// A factor of 1 leaves the number as it is and only passes it through
						// decimal formatting.
						txtLabelLength.Text=System.Convert.ToString(System.Convert.ToDecimal(1) * System.Convert.ToDecimal(txtLabelLength.Text.ToString())).Trim();
						txtPageWidth.Text=System.Convert.ToString(System.Convert.ToDecimal(1) * System.Convert.ToDecimal(txtPageWidth.Text.ToString())).Trim();
						txtLabelHomeLeft.Text=System.Convert.ToString(System.Convert.ToDecimal(1) * System.Convert.ToDecimal(txtLabelHomeLeft.Text.ToString())).Trim();
						txtLabelHomeTop.Text=System.Convert.ToString(System.Convert.ToDecimal(1) * System.Convert.ToDecimal(txtLabelHomeTop.Text.ToString())).Trim();
						break;
					case 2:

						// The values are multiplied by 200.
						txtLabelLength.Text=System.Convert.ToString(System.Convert.ToDecimal(200) * System.Convert.ToDecimal(txtLabelLength.Text.ToString())).Trim();
						txtPageWidth.Text=System.Convert.ToString(System.Convert.ToDecimal(200) * System.Convert.ToDecimal(txtPageWidth.Text.ToString())).Trim();
						txtLabelHomeLeft.Text=System.Convert.ToString(System.Convert.ToDecimal(200) * System.Convert.ToDecimal(txtLabelHomeLeft.Text.ToString())).Trim();
						txtLabelHomeTop.Text=System.Convert.ToString(System.Convert.ToDecimal(200) * System.Convert.ToDecimal(txtLabelHomeTop.Text.ToString())).Trim();
						break;

					case 3:
						// The values are multiplied by 8.
						txtLabelLength.Text=System.Convert.ToString(System.Convert.ToDecimal(8) * System.Convert.ToDecimal(txtLabelLength.Text.ToString())).Trim();
						txtPageWidth.Text=System.Convert.ToString(System.Convert.ToDecimal(8) * System.Convert.ToDecimal(txtPageWidth.Text.ToString())).Trim();
						txtLabelHomeLeft.Text=System.Convert.ToString(System.Convert.ToDecimal(8) * System.Convert.ToDecimal(txtLabelHomeLeft.Text.ToString())).Trim();
						txtLabelHomeTop.Text=System.Convert.ToString(System.Convert.ToDecimal(8) * System.Convert.ToDecimal(txtLabelHomeTop.Text.ToString())).Trim();
						break;
				}
				objRALREVEXConfig.WriteProperty(deviceName, constUnits, unit);
				string newLabelLength = txtLabelLength.Text.ToString().Trim();
				// The converted text is passed through ForRoundOff, written back into the boxes,
				// and those box values are what gets written to XML below.
				txtLabelLength.Text = System.Convert.ToString(ForRoundOff(newLabelLength));
				string newPageWidth = txtPageWidth.Text.ToString().Trim();
				txtPageWidth.Text = System.Convert.ToString(ForRoundOff(newPageWidth));
				string newHomeLeft = txtLabelHomeLeft.Text.ToString().Trim();
				txtLabelHomeLeft.Text = System.Convert.ToString(ForRoundOff(newHomeLeft));
				string newHomeTop = txtLabelHomeTop.Text.ToString().Trim();
				txtLabelHomeTop.Text = System.Convert.ToString(ForRoundOff(newHomeTop));
				objRALREVEXConfig.WriteProperty(deviceName, constLabelLength, txtLabelLength.Text.Trim());
				objRALREVEXConfig.WriteProperty(deviceName, constPageWidth, txtPageWidth.Text.Trim());
				objRALREVEXConfig.WriteProperty(deviceName, constDarkness, txtDarkness.Text.Trim());
				//For Polling interval
				objRALREVEXConfig.WriteProperty(deviceName, constPollingInterval, txtPollingInterval.Text.Trim());
				objRALREVEXConfig.WriteProperty(deviceName, constEnableAuditLog, enableAuditLog.Trim());
				string[] strArrPrintSpeed;
				string strPrintSpeed = cmbPrintSpeed.Text;
							// Only the text before the first space is stored. For example, "6 ips"
							// is written as 6.
							strArrPrintSpeed = strPrintSpeed.Split(new Char[] {' '});
							objRALREVEXConfig.WriteProperty(deviceName, constPrintSpeed, strArrPrintSpeed[0].Trim());

							// The service object name is compared without regard to case. The
							// ZPLSO branch adds orientation and mirror image, and the other branch
							// adds the tear-off notify flag. Both write the cutter, audit log and
							// operation mode settings.
							if(serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
							{
								objRALREVEXConfig.WriteProperty(deviceName, constOrientation, orientation.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constMirrorImage, mirrorImage.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constIsCutterEquipped, isCutterEquipped.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constEnableAuditLog, enableAuditLog.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constOperationMode, cmbOperationMode.SelectedItem.ToString().Trim());
							}
							else
							{
								objRALREVEXConfig.WriteProperty(deviceName, constIsCutterEquipped, isCutterEquipped.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constEnableAuditLog, enableAuditLog.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constNotifyEnabled, notifyTearOff.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constOperationMode, cmbOperationMode.SelectedItem.ToString().Trim());
							}
							objRALREVEXConfig.WriteProperty(deviceName, constLabelHomeLeft, txtLabelHomeLeft.Text.Trim());
							objRALREVEXConfig.WriteProperty(deviceName, constLabelHomeTop, txtLabelHomeTop.Text.Trim());

							string mediaType=string.Empty;
							string[] strArrMediaType ; 
							// Index 0 stores the first word of the combo text, index 1 stores the
							// whole selected item, and any other index stores an empty string.
							switch(cmbMediaType.SelectedIndex)
							{
								case 0:
									string strMediaType;
									strMediaType = cmbMediaType.Text;
									strArrMediaType = strMediaType.Split(new Char[] {' '});
									mediaType = strArrMediaType[0];
									break;
								case 1:
									mediaType = cmbMediaType.SelectedItem.ToString().Trim();
									break;
							}
							objRALREVEXConfig.WriteProperty(deviceName, constMediaType, mediaType.Trim());
							objRALREVEXConfig.WriteProperty(deviceName, constTrackingMode, cmbMode.SelectedItem.ToString().Trim());

							// These values come from form fields that are set outside this method.
							objRALREVEXConfig.WriteProperty(deviceName, constDPI,dpiValue);
							objRALREVEXConfig.WriteProperty(deviceName, constRecLinesToPaperCut,RecLinesToPaperCut);
							objRALREVEXConfig.WriteProperty(deviceName, constDefaulFontSize,defaultFontSizeValue);
							objRALREVEXConfig.WriteProperty(deviceName, constDefaulFont,defaultFontValue);
							// The XML is saved here, before the registry writes and the kiosk
							// properties. WriteProperty saves the file on every call, so the kiosk
							// values written below reach it too.
							objRALREVEXConfig.SaveXml(objRALREVEXConfig.xmlFileName);

							//Write to the Registry if it is not present in the Registry
							if(deviceNameModifiable.Trim().Length>0)
							{
								//For Modifcation purpose it will first delete the subKey
								DeleteSubKey(deviceNameModifiable);
								// When editing, the old device's subkey tree is removed first, so
								// a renamed device leaves no stale key. Both paths then write the
								// new subkey with an empty key name and programID as its value.
								WriteToRegistry(deviceName, string.Empty ,programID);	

							}
							else
							{
								//Directly write the subKey and the printerName in the Registry
								WriteToRegistry(deviceName, string.Empty ,programID);	
							}
							//To write Kiosk Printer Properties if operation mode is Kiosk
							if(OperationMode.ToUpper()== operationKiosk.ToUpper())
							{
								// This runs only when OperationMode matches the kiosk constant
								// without regard to case.
								objRALREVEXConfig.WriteProperty(deviceName, constCutAmount,txtUncutAmount.Text.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constCutMargin,txtCutMargin.Text.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constPresentLoop,txtPresenterLoopLength.Text.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, constPresentLength,txtPresentLength.Text.Trim());
								objRALREVEXConfig.WriteProperty(deviceName, "presentlengthadd",txtWallCompensation.Text.Trim());
								int iTemp=0;
								int iTemp1=0;

								// The present-clear flag is 1 when Clear Presenter is checked,
								// otherwise 0.
								if(radClearPresenter.Checked)
									iTemp1=1;


								// The present method is 2 for Do Nothing and 1 for Retract New
								// Page, with Do Nothing checked first; otherwise it stays 0.
								if(radDoNothing.Checked)
									iTemp=2;
								else if(radRetractNewPage.Checked)
									iTemp=1;

								objReadPrinterNames.ReadProperty(cmbDeviceName.Text, constMaxLabelLength);

								// Both integers are stored as their decimal strings.
								objRALREVEXConfig.WriteProperty(deviceName, constPresentMethod,iTemp.ToString());
								objRALREVEXConfig.WriteProperty(deviceName, constPresentClear,iTemp1.ToString());
								objRALREVEXConfig.WriteProperty(deviceName, constRetractTimeout,txtRetractTimeout.Text.Trim());
							}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			// True means every write for the chosen port type went through.
			return true;
		}
	
		/// <summary>
		/// Points SubKey at the device's own key by appending deviceName directly, with no
		/// separator added here, deletes that whole tree, then puts back the base value so later
		/// registry calls start from the base key again.
		/// </summary>
		private void DeleteSubKey(string deviceName)
		{
			try
			{
				string tempSubKey =objRegistryAccess.SubKey; 
				objRegistryAccess.SubKey = objRegistryAccess.SubKey + deviceName;
				objRegistryAccess.DeleteSubKeyTree();
				objRegistryAccess.SubKey = tempSubKey;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Passes the subkey name, key name and value unchanged to objRegistryAccess.WriteSubkey,
		/// and rethrows any failure.
		/// </summary>
		private void WriteToRegistry(string deviceName, string keyName, string keyValue)
		{
			try
			{
				objRegistryAccess.WriteSubkey(deviceName, keyName, keyValue);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		#region LoadValuesForInterfaceChange

		/// <summary>
		/// This function will bring the printer specific messages if user change the interface
		/// for the printer.
		/// </summary>
		private void LoadValuesForInterfaceChange()
		{
			try
			{
				// When the port type combo is at index 2, the parallel port combo is reset to its
				// first entry.
				if( cmbPortType.SelectedIndex == 2 )
				{
					cmbParallelPortName.SelectedIndex = 0;
				}

				int iResult = 0;
				// A fresh config object loads the defaultvalues file. A negative result calls
				// TerminateApplication.
				RALREVEXDeviceconfig configobject = new RALREVEXDeviceconfig();
				iResult = configobject.LoadXml(defaultvalues);
				if(iResult < 0)
				{
					TerminateApplication();
				}

				string modelCategory = cmbDeviceName.Text.ToString();
				// The printer language is looked up from the model category text in cmbDeviceName
				// and chooses which defaults section to read. For a language other than CPCL or
				// ZPL, no defaults are loaded.
				string printerLanguage = objReadPrinterNames.GetPrinterLanguage(modelCategory);

				if(printerLanguage.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
				{
					// Default values are read from the section named "cpcl".
					string CPCLServiceObjectname = "cpcl";

					stopBit		= configobject.ReadProperty(CPCLServiceObjectname, constStopBits);
					dataBits	= configobject.ReadProperty(CPCLServiceObjectname, constDataBits);
					parity		= configobject.ReadProperty(CPCLServiceObjectname, constParity);
					flowControl	= configobject.ReadProperty(CPCLServiceObjectname, constFlowControl);
					bitsPerSec	= configobject.ReadProperty(CPCLServiceObjectname, constBaudRate);
					// portName is kept only in the field, with no control shown for it here. The
					// serial and Bluetooth branch of WriteIntoXMLFile uses it.
					portName	= configobject.ReadProperty(CPCLServiceObjectname, constPortName);
					portNumber	= configobject.ReadProperty(CPCLServiceObjectname, constPortNumber);
					parOutBufSize = configobject.ReadProperty(CPCLServiceObjectname, constParOutBufSize);

					cmbStopBits.Text = stopBit;
					cmbDataBits.Text = dataBits;
					// Parity and flow control are reset to index 0 only when the default is "0";
					// any other value leaves the current selection as it was.
					if(parity=="0")
					{
						cmbParity.SelectedIndex = 0;
					}
					if(flowControl=="0")
					{
						cmbFlowCtrl.SelectedIndex = 0;
					}
					cmbBitsPerSec.Text = bitsPerSec;
					txtPortNumber.Text = portNumber;
					txtParOutBufSize.Text = parOutBufSize;

					// The IP-related inputs are cleared, so values from the earlier interface do
					// not carry over.
					txtDNSName.Text = string.Empty;
					cmbIPAddress.Text = string.Empty;

				}
				else if(printerLanguage.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
				{
					// The ZPL defaults go through the same steps, read from the section named
					// "zpl".
					string ZPLServiceObjectname = "zpl";
					
					stopBit		= configobject.ReadProperty(ZPLServiceObjectname, constStopBits);
					dataBits	= configobject.ReadProperty(ZPLServiceObjectname, constDataBits);
					parity		= configobject.ReadProperty(ZPLServiceObjectname, constParity);
					flowControl	= configobject.ReadProperty(ZPLServiceObjectname, constFlowControl);
					bitsPerSec	= configobject.ReadProperty(ZPLServiceObjectname, constBaudRate);
					portName	= configobject.ReadProperty(ZPLServiceObjectname, constPortName);
					portNumber	= configobject.ReadProperty(ZPLServiceObjectname, constPortNumber);
					parOutBufSize = configobject.ReadProperty(ZPLServiceObjectname, constParOutBufSize);

					cmbStopBits.Text = stopBit;
					cmbDataBits.Text = dataBits;
					if(parity=="0")
					{
						cmbParity.SelectedIndex = 0;
					}
					if(flowControl=="0")
					{
						cmbFlowCtrl.SelectedIndex = 0;
					}
					cmbBitsPerSec.Text = bitsPerSec;
					txtPortNumber.Text = portNumber;
					txtParOutBufSize.Text = parOutBufSize;

					txtDNSName.Text = string.Empty;
					cmbIPAddress.Text = string.Empty;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	
		#endregion //LoadValuesForInterfaceChange
	}
}
