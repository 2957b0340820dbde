/*
 * A partial Windows Forms class drives a POS for .NET PosPrinter held in objPOSPrinter through
 * button and checkbox handlers: open, claim, enable, assign bitmaps, validate data, print
 * barcodes, mark-feed, cut and clear output. The device must be opened (OpenPrinter) and claimed
 * (ClaimPrinter) before enabling through the checkbox has a device to act on. Most handlers first
 * confirm the printer is open through ChkPrinterOpen, flag empty text boxes on the prov error
 * provider, then call the device. Failures are routed to RaiseException for PosControlException,
 * to a fixed hint box for reflection invocation failures, or shown raw. The enableFlag and
 * asynFlag fields keep the checkbox handlers from acting twice when they uncheck their own box.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.PointOfService;
using System.Reflection;

namespace FendaVel
{
	/// <summary>
	/// Test interface for the OPOS printer driver.
	/// </summary>
	public partial class RALREVEXTest: Form
	{
		#region SET BITMAP
		
		/// <summary>
		/// Method to assign bitmap in the printer memory with the given bitmap number
		/// </summary>
		
		private void btnSetBitmap_Click(object sender, System.EventArgs e)
		{
			// A single try/catch without a cursor change; every failure, including bad input
			// converted below, ends in the shared catch.
			try
			{
				//Check if the printer is opened or not		
				if(ChkPrinterOpen()==false)
				{	
					MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
			
				// Only an empty or blank entry is caught here; a non-numeric entry passes and
				// fails later at Convert.ToInt32, which lands in the catch and shows the format
				// exception's message.
				if(txtBitmapNumber.Text.Trim().Length<=0)
				{
					this.prov.SetError(txtBitmapNumber, "Enter Bitmap Number (1 - 20)");
					txtBitmapNumber.Focus();
					return;
				}
				// Center is the starting value, but the switch below always overwrites it; any
				// item other than LEFT or RIGHT also gives center.
				int Alignment=PosPrinter.PrinterBitmapCenter;

				// If nothing is selected, SelectedItem is null and ToString throws, so the catch
				// shows that message and no file dialog opens.
				switch (cmbSetBitmap.SelectedItem.ToString().ToUpper())
				{
					case "LEFT":
						Alignment = PosPrinter.PrinterBitmapLeft;
						break;
					case "RIGHT":
						Alignment = PosPrinter.PrinterBitmapRight;
						break;
					default:
						Alignment = PosPrinter.PrinterBitmapCenter;
						break;
				}

				//Assign bitmap to bitmap number
				OpenFileDialog fileDlg = new OpenFileDialog();

				// The CPCL type offers only .bmp files; any other type also offers .grf.
				if(cmbSOType.SelectedItem.ToString()=="CPCL")
				{
					fileDlg.Filter="Bitmap Files(*.bmp)|*.bmp";
				}
				else
				{
					fileDlg.Filter="Bitmap Files(*.bmp)|*.bmp|Image Files(*.grf)|*.grf";
				}
			
				if(fileDlg.ShowDialog()==DialogResult.OK)
				{
					// For ZPL the file path goes straight to SetBitmap with width 1 and the image
					// is never loaded; no success box is shown on this path.
					if(cmbSOType.SelectedItem.ToString()=="ZPL")
					{
						objPOSPrinter.SetBitmap(Convert.ToInt32(txtBitmapNumber.Text.Trim()), currentStation, fileDlg.FileName.ToString(), 1, Alignment);    
					}
					else
					{
						// Other types load the image only to read its pixel width, which becomes
						// the width argument, e.g. a 384-pixel-wide file is registered with width
						// 384.
						Bitmap tmpImg =new Bitmap(fileDlg.FileName.ToString());
						int w = tmpImg.Width;
						objPOSPrinter.SetBitmap(Convert.ToInt32(txtBitmapNumber.Text.Trim()), currentStation, fileDlg.FileName.ToString(), w, Alignment);    
						MessageBox.Show("Bitmap is successfully assigned for bitmap Number "+txtBitmapNumber.Text,"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Information);    
					}


					// After a successful assignment the number advances so the next pick fills the
					// next slot, capped at 20: 5 becomes 6, and 20 would be 21 and is clamped back
					// to 20.
					int tmpCur=Convert.ToInt32(txtBitmapNumber.Text)+1;
					if(tmpCur>20)
					{
						tmpCur=20;
					}
					txtBitmapNumber.Text=tmpCur.ToString();
				}
			}
			catch(Exception exc)			 
			{
				// Device errors go to RaiseException for a friendlier text; the exact
				// invocation-failure message gets a list of likely causes; anything else, such as
				// a FormatException, is shown as-is.
				if(exc is PosControlException)
					RaiseException((PosControlException)exc);
				else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				else
					MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
			}
		}
		#endregion

		#region VALIDATE DATA
		/// <summary>
		/// Method to validate the print data for the station.
		/// </summary>
		private void btnValidateData_Click(object sender, System.EventArgs e)
		{
			// The outer try/finally restores the default cursor on every exit, including the early
			// returns after failed validation.
			try
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					//Check if the printer is opened or not		
					if(ChkPrinterOpen()==false)
					{	
						MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
				
					if(txtPrintData.Text.Trim().Length<=0)
					{
						this.prov.SetError(txtPrintData, "Enter print data");
						txtPrintData.Focus();
						return;
					}
					// The trimmed text is checked for the current station; any rejection surfaces
					// as an exception, so reaching the next line means the data passed.
					objPOSPrinter.ValidateData(currentStation,txtPrintData.Text.Trim());
					MessageBox.Show("Success","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch(Exception exc)				 
				{
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion

		#region ENABLING DISABLING DEVICE
		/// <summary>
		/// Method to Enable/Disable the printer
		/// </summary>
		private void chkDeviceEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					// enableFlag is true only while this handler is unchecking its own box;
					// unchecking raises CheckedChanged again, and the flag sends that nested call
					// to the else branch so it makes no device calls.
					if(enableFlag==false)
					{
						//Check if the printer is opened or not		
						if(ChkPrinterOpen()==false)
						{	
							MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
							// Setting the flag makes the finally uncheck the box and keeps the
							// resulting nested event away from DisablePrinter.
							enableFlag=true;
							return;
						}
						
						if(chkDeviceEnabled.Checked==true)
						{
							// If enabling throws, the catch unchecks the box, so the checkbox does
							// not stay checked over a disabled device.
							EnablePrinter();
                            // logSwitch is compared after upper-casing, so "on" and "On" both turn
                            // on the property log.
                            if (logSwitch.ToUpper() == "ON")
                                DoPropertiesLogAfterEnable();

							btnSetProp.Enabled=true;
							
							//Get page mode area
							txtPgHeight.Text =objPOSPrinter.PageModeArea.Y.ToString();
							txtPgWidth.Text =objPOSPrinter.PageModeArea.X.ToString();
							
							//Check and Set Asyn Mode
							bool asyncMode = false;
							// The async checkbox may have been changed before the printer existed;
							// its state is applied here at enable time.
							if(chkAsync.Checked == true)
							{
								asyncMode = true;
							}
                            // AsyncMode is looked up by name at run time; if the object's type has
                            // no such property, the step is skipped without error.
                            PropertyInfo PropInfo = objPOSPrinter.GetType().GetProperty("AsyncMode"); 
                            if (PropInfo != null)
                            { 
                                PropInfo.SetValue(objPOSPrinter, asyncMode, null);
							} 

							// Add the event handler.
							objPOSPrinter.DirectIOEvent+=new DirectIOEventHandler(objPOSPrinter_DirectIOEvent);
						
							txtCharSet.Text = objPOSPrinter.CharacterSet.ToString();
						}
						else
						{
							// Disabling also makes the transaction and page-mode checkboxes usable
							// and unchecked, and turns off the property-setting button.
							DisablePrinter();
							chkTransaction.Enabled=true;
							chkTransaction.Checked =false;
							chkPageModeOn.Enabled=true;
							chkPageModeOn.Checked =false;
							btnSetProp.Enabled=false;
						}
					}
					else
					{
						enableFlag=true;
					}
					sbRALREVEX.Text="Printer Enabled";
				}
				catch(Exception exc)
				{
					// enableFlag is false here, so unchecking re-enters this handler through its
					// disable branch.
					chkDeviceEnabled.Checked = false;
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
				// When the flag is set, unchecking triggers one nested call, which takes the else
				// branch and clears the flag; the assignment below then ends the cycle.
				if(enableFlag)
				{
					chkDeviceEnabled.Checked=false; 
					enableFlag=false;
				}
			}
		}
		#endregion ENABLING DISABLING DEVICE

		#region CLAIM
		/// <summary>
		/// Method to claim/release printer
		/// </summary>
		private void btnClaim_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					//Check if the printer is opened or not		
					if(ChkPrinterOpen()==false)
					{	
						MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
				
					// The claim waits up to 1000 ms; a second claim is stopped by ClaimPrinter
					// with a Claimed error, which RaiseException shows as already claimed.
					ClaimPrinter(1000);
					chkTransaction.Enabled=true;
					chkTransaction.Checked =false;
					chkPageModeOn.Enabled=true;
					chkPageModeOn.Checked =false;
					// The claim button is greyed after a successful claim, so it cannot be pressed
					// again.
					btnClaim.Enabled =false;
					sbRALREVEX.Text="Printer Claimed";
				}
				catch(Exception exc)
				{
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally 
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion CLAIM

		#region ASYNC MODE
		/// <summary>
		/// Method to set printer in Asynchronous Mode
		/// </summary>
		private void chkAsync_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					// Outside the guarded case the checkbox value is pushed to AsyncMode; when
					// asynFlag is already true the handler only unchecks the box and clears the
					// flag in the finally.
					if(asynFlag==false)
					{
						// With no printer object yet, the checkbox state is only kept; it is read
						// again when the device is enabled.
						if (objPOSPrinter!=null)
						{
							//Set Asyn Mode
							bool asyncMode = false;
							if(chkAsync.Checked == true)
							{
								asyncMode = true;				
							}
                            PropertyInfo PropInfo = objPOSPrinter.GetType().GetProperty("AsyncMode"); 
                            if (PropInfo != null)
                            {
                                // SetValue takes null as the index argument because AsyncMode is
                                // not an indexed property.
                                PropInfo.SetValue(objPOSPrinter, asyncMode, null);  
							}
						}
			
					}
					else
					{
						asynFlag=true;
					}
				}
				catch(Exception exc)
				{
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally 
			{
				// Unchecking here raises one nested CheckedChanged, which sees asynFlag still
				// true, takes the else branch and clears the flag itself.
				if(asynFlag)
				{
					chkAsync.Checked=false; 
					asynFlag=false;
				}
			}
		}
		#endregion ASYNC MODE

 		#region BARCODE
		/// <summary>
		/// Method to Print Barcode
		/// </summary>
		private void btnBarcode_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					//Check if the printer is opened or not		
					if(ChkPrinterOpen()==false)
					{	
						MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
					// Three fields are required; the height and width are checked only for
					// emptiness, so a non-numeric value throws in Convert.ToInt32 and reaches the
					// generic branch of the catch.
					if(this.txtBarcodeData.Text.Trim().Length<=0)
					{
						this.prov.SetError(txtBarcodeData, "Enter Barcode data");
						txtBarcodeData.Focus();
						return;
					}				
					if(this.txtBarWidth.Text.Trim().Length<=0)
					{
						this.prov.SetError(txtBarWidth, "Enter Barcode Width");
						txtBarWidth.Focus();
						return;
					}
				
					if(this.txtBarcodeHeight.Text.Trim().Length<=0)
					{
						this.prov.SetError(txtBarcodeHeight, "Enter Barcode height");
						txtBarcodeHeight.Focus();
						return;
					}
				
					int AlignBarcode=0;
					// A null selection throws here and is reported by the catch; any item other
					// than LEFT or RIGHT centers the barcode.
					switch (cmbBarcodeAlignment.SelectedItem.ToString().ToUpper())
					{
						case "LEFT":
							AlignBarcode=PosPrinter.PrinterBarCodeLeft;
							break;
						case "RIGHT":
							AlignBarcode=PosPrinter.PrinterBarCodeRight;
							break;
						default:
							AlignBarcode=PosPrinter.PrinterBarCodeCenter;
							break;
					}

					SetPageModeProperty();
					// Height is passed before width, the order PrintBarCode takes them;
					// CurrentSymbology and barcodeTxtPosition come from fields set elsewhere in
					// the form.
					objPOSPrinter.PrintBarCode(currentStation, this.txtBarcodeData.Text.Trim().ToString(), CurrentSymbology, Convert.ToInt32(this.txtBarcodeHeight.Text), Convert.ToInt32(this.txtBarWidth.Text), AlignBarcode, barcodeTxtPosition);
				}
				catch(Exception exc)
				{
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally
			{
				this.Cursor =Cursors.Default;
			}
		}
		#endregion BARCODE

		#region LOAD BARCODE SYMBOLOGY
		/// <summary>
		/// Method to Load Barcode Symbology
		/// </summary>
		private void LoadBarcodeSymbology()
		{
			// Clearing first keeps repeated loads from duplicating the 27 symbology names added
			// below.
			this.cmbBarSymbology.Items.Clear();     
			this.cmbBarSymbology.Items.Add("Codabar");
			this.cmbBarSymbology.Items.Add("Code128");
			this.cmbBarSymbology.Items.Add("Code128Parsed");
			this.cmbBarSymbology.Items.Add("Code39");
			this.cmbBarSymbology.Items.Add("Code93");
			this.cmbBarSymbology.Items.Add("Ean128");
			this.cmbBarSymbology.Items.Add("Ean13S");
			this.cmbBarSymbology.Items.Add("Ean8S");
			this.cmbBarSymbology.Items.Add("EanJan13");
			this.cmbBarSymbology.Items.Add("EanJan8");
			this.cmbBarSymbology.Items.Add("Itf");
			this.cmbBarSymbology.Items.Add("Maxicode");
			this.cmbBarSymbology.Items.Add("Pdf417");
			this.cmbBarSymbology.Items.Add("Rss14");
			this.cmbBarSymbology.Items.Add("RssExpanded");
			this.cmbBarSymbology.Items.Add("TF");
			this.cmbBarSymbology.Items.Add("Upca");
			this.cmbBarSymbology.Items.Add("Upcas");
			this.cmbBarSymbology.Items.Add("Upcd1");
			this.cmbBarSymbology.Items.Add("Upcd2");
			this.cmbBarSymbology.Items.Add("Upcd3");
			this.cmbBarSymbology.Items.Add("Upcd4");
			this.cmbBarSymbology.Items.Add("Upcd5");
			this.cmbBarSymbology.Items.Add("Ocra");
			this.cmbBarSymbology.Items.Add("Ocrb");
			this.cmbBarSymbology.Items.Add("Upce");
			this.cmbBarSymbology.Items.Add("Upces");
		}
		#endregion LOAD BARCODE SYMBOLOGY

		#region RALREVEX METHODS

		/// <summary>
		/// Method to open the printer
		/// </summary>
		
		public void OpenPrinter(string logicalName)
		{
			try
			{
				// The device entry is found by printer type and logical name; its service object
				// name is kept in serviceObjectName.
				DeviceInfo OPOSPrinters = objPosExplorer.GetDevice(DeviceType.PosPrinter, logicalName);
				serviceObjectName = OPOSPrinters.ServiceObjectName ;
			
				// Create the Printer object and attach to a Device Logical Name.
				objPOSPrinter = (PosPrinter)objPosExplorer.CreateInstance(OPOSPrinters);
         
                // PrnLogicalName is set by reflection only when the created object exposes it, and
                // takes the combo box selection, not the logicalName argument.
                PropertyInfo PrnLogicalName = objPOSPrinter.GetType().GetProperty("PrnLogicalName"); 
                if (PrnLogicalName != null) 
                { 
                    PrnLogicalName.SetValue(objPOSPrinter, cmbPrinter.SelectedItem.ToString(), null); 
                } 

				// Open is the last step, after any logical-name property is set on the instance.
				objPOSPrinter.Open();
			}
			catch(Exception exc)
			{
				// Failures go back to the caller, which decides how to report them.
				throw exc;
			}
		}
		
		/// <summary>
		/// Method to claim printer
		/// </summary>
		public void ClaimPrinter(int timeoutPeriod)
		{
			try
			{
				//Check is printer is already claimed
				if(objPOSPrinter.Claimed == true)
				{
					throw new PosControlException("Printer is already claimed",ErrorCode.Claimed);                    
				}
				objPOSPrinter.Claim(timeoutPeriod);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		
		/// <summary>
		/// Method to enable the printer
		/// </summary>
		private void EnablePrinter()
		{
			try
			{
				// Any exception from setting DeviceEnabled is passed up so the checkbox handler
				// can uncheck its box.
				objPOSPrinter.DeviceEnabled = true;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		
		/// <summary>
		/// Method to Disable the printer
		/// </summary>
		private void DisablePrinter()
		{
			try
			{
				objPOSPrinter.DeviceEnabled = false;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Method to print normal output
		/// </summary>
		private void PrintNormal(string currentStation,string data)
		{
			try
			{
				// The station name is turned into a PrinterStation before printing; see
				// GetPrinterStation for its side effect.
				PrinterStation station = GetPrinterStation(currentStation);
				objPOSPrinter.PrintNormal(station,data); 
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		
		#endregion RALREVEX METHODS
		
		/// <summary>
		/// Method to get printer station
		/// </summary>
		private PrinterStation GetPrinterStation(string currStation)
		{
			try
			{
				// The match is case-insensitive and writes into the currentStation field, which is
				// then returned; an unknown name such as "slip" leaves the field as it was and
				// returns its previous value.
				switch (currStation.ToUpper())
				{
					case "RECEIPT": currentStation = PrinterStation.Receipt;break;
					case "JOURNAL": currentStation = PrinterStation.Journal;break;
					case "TWORECEIPTJOURNAL": currentStation = PrinterStation.TwoReceiptJournal;break;
				}
			}
			catch(Exception exc)
			{
				throw exc;
			}
			return currentStation;
		}  

		/// <summary>
		/// Method to display error message
		/// </summary>
		private void RaiseException(PosControlException objExcep)
		{
			// The ErrorCode value is turned into its name, trimmed and upper-cased, and matched
			// against the case labels; a name matching no case falls to the default branch.
			switch (objExcep.ErrorCode.ToString().Trim().ToUpper())
			{
				case "EXTENEDERRORBADFORMAT":
					MessageBox.Show("Bad Format","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "BUSY":
					MessageBox.Show("Printer Busy","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "CLAIMED":
					MessageBox.Show("Printer already claimed","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "CLOSED":
					MessageBox.Show("Printer closed","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORCOVEROPEN":
					MessageBox.Show("Printer Cover open","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "DISABLED":
					MessageBox.Show("Printer not enabled","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXISTS":
					MessageBox.Show("Specified value already exists","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				// FAILURE and OFFLINE show the exception's own message instead of a fixed text.
				case "FAILURE":
					MessageBox.Show(objExcep.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "NOEXIST":
					MessageBox.Show("Specified value/file doesn't exist","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "NOHARDWARE":
					MessageBox.Show("Printer not connected","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "NOSERVICE":
					MessageBox.Show("Check Configuration","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "NOTCLAIMED":
					MessageBox.Show("Printer not claimed","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "OFFLINE":
					MessageBox.Show(objExcep.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				// Unlike the other cases, SUCCESS shows an information icon.
				case "SUCCESS":
					MessageBox.Show("Success","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Information);          
					break;
				case "EXTENEDERRORJRNCARTRIDGEEMPTY":
					MessageBox.Show("Cartridge empty","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORJRNCARTRIDGEREMOVED":
					MessageBox.Show("No Cartridge","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORJRNEMPTY":
					MessageBox.Show("Out of Paper","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORJRNHEADCLEANING":
					MessageBox.Show("Head cleaning in progress","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORRECCARTRIDGEEMPTY":
					MessageBox.Show("Cartridge empty","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORRECCARTRIDGEREMOVED":
					MessageBox.Show("No Cartridge","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORRECEMPTY":
					MessageBox.Show("Out of Paper","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				case "EXTENEDERRORRECHEADCLEANING":
					MessageBox.Show("Head cleaning in progress","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
				default:
					// Unmatched codes are checked by comparing the whole message
					// case-insensitively with known texts; any other message is shown unchanged.
					if(objExcep.Message.ToString().Trim().ToUpper()=="The station specified by the PageModeStation property is not currently in page mode.".ToUpper())
					{
						MessageBox.Show("Set page mode","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					}
					else if(objExcep.Message.ToString().Trim().ToUpper()=="PageModePrintArea must be set to a valid value before this action can be performed.".ToUpper())
					{
						MessageBox.Show("Set page mode print area","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					}
					else if(objExcep.Message.ToString().Trim().ToUpper()=="The PageModeStation property must be set to a valid printer station before this method can be called.".ToUpper())
					{
						MessageBox.Show("Set page mode Station","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					}
					else if(objExcep.Message.ToString().Trim().ToUpper()=="An attempt was made to perform an illegal or unsupported operation with the device, or an invalid parameter value was used.".ToUpper())
					{
						MessageBox.Show("Illegal Operation","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					}
					else if(objExcep.Message.ToString().Trim().ToUpper()=="An invalid property value was specified.".ToUpper())
					{
						MessageBox.Show("Invalid property value","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					}
					else if(objExcep.Message.ToString().Trim().ToUpper()=="An invalid parameter value was specified.".ToUpper())
					{
						MessageBox.Show("Invalid parameter value","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					}
					else
						MessageBox.Show(objExcep.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);          
					break;
			}
		}


		#region MARKFEED
		/// <summary>
		/// Method to feed the paper to the next mark
		/// </summary>
		private void btnMarkFeed_Click(object sender, System.EventArgs e)
		{	
			try
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					//Check if the printer is opened or not		
					if(ChkPrinterOpen()==false)
					{	
						MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}
			
					// MarkFeed with ToNextTopOfForm advances the paper to the next top-of-form
					// mark.
					objPOSPrinter.MarkFeed(PrinterMarkFeeds.ToNextTopOfForm);
				}
				catch(Exception exc)				 
				{
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion MARKFEED

		#region CLEAR OUTPUT
		/// <summary>
		/// Method to clear the output
		/// </summary>
		private void btnClrOutput_Click(object sender, System.EventArgs e)
		{
			try
			{
				// There is no open check and no cursor change; with no printer object the
				// resulting NullReferenceException is shown through the generic branch of the
				// catch.
				objPOSPrinter.ClearOutput();
			}
			catch(Exception exc)
			{
 				if(exc is PosControlException)
					RaiseException((PosControlException)exc);
				else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				else
					MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
			}
		}
		#endregion CLEAR OUTPUT

		#region CUT RECEIPT
		/// <summary>
		/// Method to Cut Paper
		/// </summary>
		private void btnCutReceipt_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					//Check if the printer is opened or not		
					if(ChkPrinterOpen()==false)
					{	
						MessageBox.Show("OPOS Printer not opened","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

					// CutPaper takes a percentage in UPOS, so 100 requests a full cut.
					objPOSPrinter.CutPaper(100);
				}
				catch(Exception exc)				 
				{
					if(exc is PosControlException)
						RaiseException((PosControlException)exc);
					else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
						MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
					else
						MessageBox.Show(exc.Message.ToString(),"Contoso OPOS",MessageBoxButtons.OK, MessageBoxIcon.Stop);    
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion CUT RECEIPT
	}
}
