namespace FendaVel	
{
	using System.Data;
	using System.Configuration;
	using System;
	using System.IO;
	using System.Drawing;
	using System.Text;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Drawing.Printing;
			
	using Microsoft.PointOfService;
	using System.Security.Permissions;

	/// <summary>An OPOS POS Printer Demonstrate</summary> 
	public partial class RALREVEXTest : Form
	{

		#region Attribute PosRemoteServer

		/// <summary>Handling Multiple Remote Print Server</summary> 
		private void btnConnectServer_Click(object sender, EventArgs e) 
		{
			try
			{
				// A second connect is refused while a printer is open, so the explorer and printer
				// fields are never replaced on a live session.
				if(ChkPrinterOpen())
				{
					MessageBox.Show("Remote Connection Already Established", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}

				if(ServerName.Text == "") 
				{
					MessageBox.Show("Enter Server Name / IP where Print Manager is Running", "Contoso OPOS");
					return;
				}

				if(PortNumber.Text == "")
				{
					MessageBox.Show("Give Port Name to Print. Currently the default port number must be 9999", "Contoso OPOS");
					return;
				}

				// Reuses the form-level explorer field, which btnSOVersion_Click later queries, so
				// that handler only works after an explorer exists.
				objPosExplorer = new PosExplorer(this);//ObjPOS is an object of POSExplorer class
				DeviceInfo posDevice = objPosExplorer.GetDevice(DeviceType.PosPrinter, "PRINTMANAGER");

				objPOSPrinter = (PosPrinter)objPosExplorer.CreateInstance(posDevice);
				objPOSPrinter.Open();


				//Setting Asynchronous mode to true for Printer
				PropertyInfo pCP = objPOSPrinter.GetType().GetProperty("AsyncMode");
				// AsyncMode, RemotePortNo, RemoteServerName and PMEnabled are looked up by
				// reflection, so each is set only when the runtime printer type exposes it; a
				// missing property is skipped silently rather than failing the connect.
				if(pCP != null)
				{
					pCP.SetValue(objPOSPrinter, true, null);
				}

				//Set Print MAnager Remote PortNo 
				PropertyInfo RemPortNo = objPOSPrinter.GetType().GetProperty("RemotePortNo");
				if(RemPortNo != null)
				{
					// The port is passed as the raw text of the box, not a number; only an empty
					// box is rejected.
					RemPortNo.SetValue(objPOSPrinter, PortNumber.Text, null);
				}

				//Setting Print Manager Remote Server Name or IP
				PropertyInfo pCP1 = objPOSPrinter.GetType().GetProperty("RemoteServerName");
				if(pCP1 != null)
				{
					pCP1.SetValue(objPOSPrinter, ServerName.Text, null);
				}

				//Setting Print Manger On for Remote Server Printing
				PropertyInfo pCP2 = objPOSPrinter.GetType().GetProperty("PMEnabled");
				if(pCP2 != null)
				{
					pCP2.SetValue(objPOSPrinter, true, null);
				}

				// The UI is switched to the connected state before Claim and DeviceEnabled run, so
				// a failure in either leaves these controls changed while objPOSPrinter is reset
				// to null in the catch.
				btnOpen.Enabled = false;
				sbRALREVEX.Text = "Print Manager Connected";

				//Claiming a Printer
				objPOSPrinter.Claim(1000);

				//setting Device Enable property to True
				objPOSPrinter.DeviceEnabled = true;

				ServerName.Enabled = false;
				PortNumber.Enabled = false;
				btnConnectServer.Enabled = false;
				PrnMgrEnable.Enabled = false;

				chkSndtoAnyPrn.Enabled = true;
			}
			catch(Exception posExc)
			{					
				// Dropping the reference makes ChkPrinterOpen report no printer after a failed
				// connect, so the connect button can be tried again.
				objPOSPrinter = null;

				if(posExc is PosControlException) 
				{
					RaiseException((PosControlException)posExc);
				}

				else if (posExc.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				else
				{
					MessageBox.Show(posExc.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>Printer Manager Enable/Disable</summary> 
		private void PrnMgrEnable_CheckedChanged(object sender, EventArgs e) 
		{
			//Checking Print Manager On/Off Property
			if(PrnMgrEnable.Checked == true)
			{
				// Turning on print-manager mode clears the local printer list and disables the
				// local open, claim, release and enable controls, so only the remote connect path
				// is offered.
				if(cmbPrinter.Items.Count > 0) 
				{
					cmbPrinter.Items.Clear();
				}
				ServerName.Enabled = true;
				PortNumber.Enabled = true;
				btnConnectServer.Enabled = true;
				btnOpen.Enabled = false;
				btnClaim.Enabled = false;
				btnRelease.Enabled = false;
				chkDeviceEnabled.Enabled = false;
				btnSetProp.Enabled = false;
			}
			else
			{
				ServerName.Enabled = false;
				PortNumber.Enabled = false;
				btnConnectServer.Enabled = false;
				// Turning the mode off re-enables the local controls but leaves btnSetProp as it
				// is.
				btnOpen.Enabled = true;
				btnClaim.Enabled = true;
				btnRelease.Enabled = true;
				chkDeviceEnabled.Enabled = true;
			}
		}

		#endregion

		#region Method RotatePrint

		private void btnRotatePrint_Click(object sender, EventArgs e) 
		{
			try
			{
				//show the Wait Cursor
				this.Cursor = Cursors.WaitCursor;

				//Check printer is opened
				if(ChkPrinterOpen() == false)
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				PrinterStation prnStation = GetPrinterStation(cmbStation.Text);
				PrintRotation printRotation=GetRotationMode(cmbRotation.Text);
					
				//Calling the Method of RotatePrint
				objPOSPrinter.RotatePrint(prnStation,printRotation);
			}

			//Catch Exception generated from POSPrinter Class
			catch(Exception PosEX)
			{
				// Any failure resets the rotation choice to its first entry.
				cmbRotation.SelectedIndex = 0;

				if(PosEX is PosControlException) 
				{
					RaiseException((PosControlException)PosEX);
				}
				else if(PosEX.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(PosEX.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			finally
			{
				//power off the Wait Cursor
				this.Cursor = Cursors.Default;
			}
		}

		private PrintRotation GetRotationMode(string currRotateMode)
		{
			try
			{
				// Matching is case-insensitive; an unrecognised name leaves currentRotation
				// unchanged, so the previous rotation is returned and reused.
				switch(currRotateMode.ToUpper())
				{
					case "ROTATE180":
						currentRotation=PrintRotation.Rotate180; 
						break;

					case "LEFT90":
						currentRotation=PrintRotation.Left90;
						break;

					case "RIGHT90":
						currentRotation=PrintRotation.Right90;
						break;

					case "NORMAL":
					currentRotation=PrintRotation.Normal;                   
						break;
                    
					default:
						break;
				}
			}
			catch(Exception e)
			{
				// Rethrowing with "throw e" resets the stack trace to this method.
				throw e;
			}
			return currentRotation;
		}
		#endregion

		#region Method PrintNormalFile

		/// <summary>
		/// Backspace has char code 8 and is let through so digits can still be erased; every other
		/// non-digit key is swallowed.
		/// </summary>
		private void txtBitmapNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only allow numbers as data
			if (Char.IsDigit(e.KeyChar) != true && e.KeyChar != 8) 
			{
				e.Handled = true;
			}		
		}

		private void btnPrnNormalFile_Click(object sender, EventArgs e) 
		{
			//create file stream
			FileStream prnStream=null;

			try
			{
				//show the Wait Cursor
				this.Cursor = Cursors.WaitCursor;

				//Check printer is opened
				if(ChkPrinterOpen() == false)
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//Display File Open Dialog Box
				OpenFileDialog OpenFile = new OpenFileDialog();
				OpenFile.Filter = "text files(*.txt)|*.txt";

				//check if user has choosed the text file or not
				if(OpenFile.ShowDialog() == DialogResult.OK)
				{
					//show the Wait Cursor
					this.Cursor = Cursors.WaitCursor; 
										
					//open file stream to read the content of the file
					prnStream=new FileStream(OpenFile.FileName,FileMode.Open); 
					
					//byte arry to hold the content of the file
					byte[] buff=new byte[prnStream.Length];

					//rea the file
					prnStream.Read(buff,0,Convert.ToInt32(prnStream.Length));
					
					// The whole file is read into memory and decoded as ASCII, so bytes above 127
					// reach the printer as replacement characters.
					PrinterStation prnStation = GetPrinterStation(cmbStation.Text);

					//Calling the Method of PrintNormalFile
					objPOSPrinter.PrintNormal(prnStation,System.Text.Encoding.ASCII.GetString(buff));

					// The stream is closed here and again in finally; a second Close on a
					// FileStream has no effect.
					prnStream.Close();
				}
			}

			//Catch Exception generated from POSPrinter Class
			catch(Exception PosEX)
			{
				if(PosEX is PosControlException) 
				{
					RaiseException((PosControlException)PosEX);
				}
				else  if (PosEX.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					MessageBox.Show(PosEX.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			finally
			{
				//close of file stream is open
				if(prnStream!=null)
				{
					prnStream.Close();
				}

				//power off the Wait Cursor
				this.Cursor = Cursors.Default;
			}
		}

		private void chkSndtoAnyPrn_CheckedChanged(object sender, EventArgs e) 
		{
			if(ChkPrinterOpen() == false)
			{
				return;
			}

			// SendToAnyPrinter is optional on the printer type; when it is on, the service object
			// type and printer choice are disabled because any printer may take the job.
			PropertyInfo pAnyPrn= objPOSPrinter.GetType().GetProperty("SendToAnyPrinter");
			if(pAnyPrn != null)
			{
				pAnyPrn.SetValue(objPOSPrinter, chkSndtoAnyPrn.Checked, null);
			}

			if(chkSndtoAnyPrn.Checked == true)
			{
				cmbSOType.Enabled = false;
				cmbPrinter.Enabled = false;
			}
			else
			{
				cmbSOType.Enabled = true;
				cmbPrinter.Enabled = true;
			}
		}

		#endregion
	

		#region Method PageMode
		
		private void txtPgYpos_TextChanged(object sender, EventArgs e) 
		{
			if(txtPgYpos.Text.Trim().Length > 0)
			{
				prov.SetError(txtPgYpos, "");
			}
		}
		#endregion

		#region  Printer Various Methods
			
		private void btnNotSupported_Click(object sender, EventArgs e) 
		{
			try
			{
			//Check printer is opened
			if(ChkPrinterOpen() == false)
			{
				MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

				RALREVEXNonSupportMethods Obj_NonSpMethodForm=new RALREVEXNonSupportMethods(objPOSPrinter);
				
				//Switch To Method Form
				Obj_NonSpMethodForm.ShowDialog();
			}
				//Catch Exception generated from POSPrinter Class
			catch(Exception posEX)
			{
				MessageBox.Show(posEX.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}
			

		#endregion

		#region Service Object Version Information

		private void btnSOVersion_Click(object sender, EventArgs e) 
		{
			// Runs only when the printer list has entries and looks the device up by the selected
			// text, so it needs an explorer already created by a connect.
			if (cmbPrinter.Items.Count >= 1)
			{
				DeviceInfo SoInfo = objPosExplorer.GetDevice(DeviceType.PosPrinter, cmbPrinter.Text);

				StringBuilder Sb = new StringBuilder();
				Sb.Append("Service Object Version Info").Append("\r\n");
				Sb.Append("----------------------------------").Append("\r\n").Append("\r\n");

				Sb.Append("Service Object Name: ").Append(SoInfo.ServiceObjectName).Append("\r\n");
				Sb.Append("Service Object Description: ").Append(SoInfo.Description).Append("\r\n");
				Sb.Append("Service Object Manufacturer Name: ").Append(SoInfo.ManufacturerName).Append("\r\n");
				Sb.Append("Service Object Version: ").Append(SoInfo.ServiceObjectVersion).Append("\r\n");
				Sb.Append("Service Object UPOS Version: ").Append(SoInfo.UposVersion).Append("\r\n");

				MessageBox.Show(Sb.ToString(), "Service Object Version Info");
			}                                    
		}

		#endregion 		

		#region Set VARous Printer Properties

		private void txtPrintData_TextChanged(object sender, EventArgs e) 
		{
			if(txtPrintData.Text.Trim().Length > 0)
			{
				prov.SetError(txtPrintData, "");
			}
		}

		private void txtBarWidth_TextChanged(object sender, EventArgs e) 
		{
			if(txtBarWidth.Text.Trim().Length > 0)
			{
				prov.SetError(txtBarWidth, "");
			}		
		}

		private void txtBarcodeHeight_TextChanged(object sender, EventArgs e) 
		{
			if(txtBarcodeHeight.Text.Trim().Length > 0)
			{
				prov.SetError(txtBarcodeHeight, "");
			}		
		}

		private void txtBitmapNumber_TextChanged(object sender, EventArgs e) 
		{
			if(txtBitmapNumber.Text.Trim().Length > 0)
			{
				prov.SetError(txtBitmapNumber, "");
			}		
		}

		private void txtPgXpos_TextChanged(object sender, EventArgs e) 
		{
			if(txtPgXpos.Text.Trim().Length > 0)
			{
				prov.SetError(txtPgXpos, "");
			}		
		}

		private void txtPgWidth_TextChanged(object sender, EventArgs e) 
		{
			if(txtPgWidth.Text.Trim().Length > 0)
			{
				prov.SetError(txtPgWidth, "");
			}				
		}

		private void txtPgHeight_TextChanged(object sender, EventArgs e) 
		{
			if(txtPgHeight.Text.Trim().Length > 0)
			{
				prov.SetError(txtPgHeight, "");
			}	
		}

		private void txtHorPos_TextChanged(object sender, EventArgs e) 
		{
			if(txtHorPos.Text.Trim().Length > 0)
			{
				prov.SetError(txtHorPos, "");
			}			
		}

		private void txtVerPos_TextChanged(object sender, EventArgs e) 
		{
			if(txtVerPos.Text.Trim().Length > 0)
			{
				prov.SetError(txtVerPos, "");
			}
		}

		#endregion

		#region PageModePrint Mode
		private void btnPageModeTest_Click(object sender, EventArgs e) 
		{
			
			try
			{
				//Check printer is opened
				if(ChkPrinterOpen() == false)
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				//Check for  printer status
				if(objPOSPrinter.Claimed == false)
				{
					//If not claimed throw error message
					MessageBox.Show("Printer not claimed", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//Check for enabled Status
				if(objPOSPrinter.DeviceEnabled == false)
				{
					//If not enabled throw error message
					MessageBox.Show("Printer not enabled", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//Exit page mode if already in page mode
				if(chkPageModeOn.Checked == true)
				{
					//Exit Page Mode
					objPOSPrinter.PageModePrint(PageModePrintControl.Normal);
					//Set Page Mode OFF
					chkPageModeOn.Enabled = true;
					chkPageModeOn.Checked = false;
				}

				//Set Map Mode
				objPOSPrinter.MapMode = MapMode.English;
				//Enter Page Mode
				objPOSPrinter.PageModePrint(PageModePrintControl.PageMode);

				//Set Print Area and print direction for page mode
  				objPOSPrinter.PageModePrintArea = new System.Drawing.Rectangle(0,200,200,200);
				objPOSPrinter.PageModePrintDirection = PageModePrintDirection.LeftToRight;

				//Print data
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");

				//Set Print Area and print direction for page mode
				objPOSPrinter.PageModePrintArea = new System.Drawing.Rectangle(200,200,200,200);
				objPOSPrinter.PageModePrintDirection = PageModePrintDirection.BottomToTop;

				// Print data
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");

				//Set Print Area and print direction for page mode
				objPOSPrinter.PageModePrintArea = new System.Drawing.Rectangle(400,200,200,200);
				objPOSPrinter.PageModePrintDirection = PageModePrintDirection.RightToLeft;

				//Print data
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");

				//Set Print Area and print direction for page mode
				objPOSPrinter.PageModePrintArea = new System.Drawing.Rectangle(600,200,200,200);
				objPOSPrinter.PageModePrintDirection = PageModePrintDirection.TopToBottom;

				//Print data
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");
				objPOSPrinter.PrintNormal(PrinterStation.Receipt, "Hello World");

				//Exit Page Mode and print data in DefaultPage Mode
				objPOSPrinter.PageModePrint(PageModePrintControl.Normal);
			} 

			//Catch Exception generated from POSPrinter Class
			catch(Exception posEX)
			{
				//Cancel page mode printing
				try
				{
					objPOSPrinter.PageModePrint(PageModePrintControl.Cancel);
				}
				catch(Exception)
				{
					// Cancel is not available when page mode is unsupported; the original error is reported below.
				}

				if(posEX is PosControlException) 
				{
					RaiseException((PosControlException)posEX);
				}
				else if(posEX.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				else
				{
					MessageBox.Show(posEX.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		}
		#endregion

		#region Method DirectIO

		private void btnDirectIO_Click(object sender, EventArgs e) 
		{
			// Temperorily hold the printer data
			string DirectCmd=string.Empty;
			
			try
			{
				//show the Wait Cursor
				this.Cursor = Cursors.WaitCursor;

				//Check printer is opened
				if(ChkPrinterOpen() == false)
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//Read data directy from the text box
				DirectCmd = txtPrintData.Text.Trim();

				//check if user has entered the any data to print in text box
				if(DirectCmd.Length <= 0)
				{
					prov.SetError(txtPrintData, "Enter DirectIO Command");
					txtPrintData.Focus();
					return;
				}
				
				//Calling the Method of Direct IO
				objPOSPrinter.DirectIO(1,DirectCmd.Length, DirectCmd);

			}

			//Catch Exception generated from POSPrinter Class
			catch(Exception posEx)
			{
				if(posEx is PosControlException) 
				{
					RaiseException((PosControlException)posEx);
				}
				else if(posEx.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				else
				{
					MessageBox.Show(posEx.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			finally
			{
				//power off the Wait Cursor
				this.Cursor = Cursors.Default;
			}			
		}

		private void objPOSPrinter_DirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
		{
 
		}


		#endregion

		#region CharacterSet Property
		private void txtCharSet_TextChanged(object sender, EventArgs e) 
		{
			if(txtCharSet.Text.Trim().Length > 0)
			{
				prov.SetError(txtCharSet, "");
			}
		}

		private void txtCharSet_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and backspace are accepted, so the character set box holds a number or
			// is empty.
			if (Char.IsDigit(e.KeyChar) != true && e.KeyChar != 8) 
			{
				e.Handled = true;
			}		
		}

		private void btnSetCharSet_Click(object sender, EventArgs e) 
		{
			try
			{
				//Check printer is opened
				if(ChkPrinterOpen() == false)
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				//check if user has specified Character Set Number
				if(txtCharSet.Text.Trim().Length <= 0) 
				{
					prov.SetError(txtCharSet, "Enter Character Set Number");
					txtCharSet.Focus();
					return;
				}

				//Setting Character Set
				objPOSPrinter.CharacterSet=Convert.ToInt32(txtCharSet.Text.Trim());
				MessageBox.Show("Character Set Property Updated Successfully", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			//Catch Exception generated from Variour Functions
			catch(Exception posEX)
			{
				if(posEX is PosControlException) 
				{
					RaiseException((PosControlException)posEX);
				}
				else if (posEX.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(posEX.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion		
	}
}
