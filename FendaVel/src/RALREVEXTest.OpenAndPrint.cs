/*
 * Runs a Windows Forms test tool for POS for .NET printers, with one shared printer object that
 * the open, print, logo, page-mode and close handlers all act on. On load it lists the PosPrinter
 * devices whose service object matches the chosen type. Whether the shared printer object is null
 * is the only open/closed flag: the handlers check it through ChkPrinterOpen before using the
 * printer, and closing or a failed open sets it back to null. A printer must be opened before
 * anything can print, and closing re-enables the controls that opening locked. In print-manager
 * mode the printer list is read by reflection from a property of the open printer instead of from
 * the explorer. Each try/catch passes PosControlException to RaiseException and shows any other
 * exception in a message box, swapping the reflection-invocation text for a list of likely causes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.PointOfService;
using System.Reflection; 

namespace FendaVel
{
	public partial class  RALREVEXTest : System.Windows.Forms.Form
	{
		#region "Main"
		[STAThread]
		static void Main()
		{
			// Looks up processes by the name "RALREVEX" and starts the form only when there are
			// zero or one of them. For example, if two such processes exist, Main returns without
			// showing anything.
			System.Diagnostics.Process[] runningProcesses = System.Diagnostics.Process.GetProcessesByName("RALREVEX");

			if (runningProcesses.Length <= 1)
			{
				Application.Run(new RALREVEXTest());
			}
		}
		#endregion

		#region Event handlers
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// An empty printer list means there is no logical name to open, so the handler
				// stops here before reading SelectedItem.
				if (cmbPrinter.Items.Count <= 0)
				{
					MessageBox.Show("No Logical Name available", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				string LogicalName = cmbPrinter.SelectedItem.ToString();
				
				// OpenPrinter is expected to set the shared printer field; the null check right
				// after is how this handler knows whether the open worked.
				OpenPrinter(LogicalName);
                if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// LogSwitch is read by reflection, so a printer type without that property leaves
				// logSwitch holding whatever value it had before.
				PropertyInfo propLogSwitch = objPOSPrinter.GetType().GetProperty("LogSwitch");

				if (propLogSwitch != null)
					logSwitch = propLogSwitch.GetValue(objPOSPrinter, null).ToString();

				// The comparison ignores case: "on", "On" and "ON" all turn on property logging.
				if(logSwitch.ToUpper()=="ON")
				{
					DoPropertiesLogging();
				}
				
				//Register the event handler								
				objPOSPrinter.StatusUpdateEvent += new StatusUpdateEventHandler(objPOSPrinter_StatusUpdateEvent);
				// The handlers are attached only after a successful open, so a failed open leaves
				// no handlers on a printer object.
				objPOSPrinter.ErrorEvent += new DeviceErrorEventHandler(objPOSPrinter_ErrorEvent);
				objPOSPrinter.OutputCompleteEvent += new OutputCompleteEventHandler(objPOSPrinter_OutputCompleteEvent);
				// These controls stay locked until btnClose_Click enables them again, so the
				// device type or logical name cannot change while a printer is open.
				btnOpen.Enabled = false;
				sbRALREVEX.Text = "Printer Opened";
				cmbPrinter.Enabled=false;
				cmbSOType.Enabled=false;
				grpPrintManager.Enabled=false;
			}
			catch(PosControlException ex)
			{
				// Setting the field to null makes ChkPrinterOpen report closed, so the other
				// handlers will refuse to use a half-opened device.
				objPOSPrinter  =null;
				RaiseException(ex);
			}
			catch (Exception ex)
			{
				objPOSPrinter  =null;
				// This string is the standard TargetInvocationException message, so an open that
				// fails inside a reflected call gets a list of likely causes instead of that
				// generic text.
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void btnPrintNormal_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

                if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				string strPrintData = string.Empty;
				// The text is trimmed before the length check, so input that is only whitespace is
				// rejected with an error marker on the text box.
				strPrintData = txtPrintData.Text.ToString().Trim();
				if (strPrintData.Length <=0)
				{
					prov.SetError(txtPrintData, "Enter print data");
					txtPrintData.Focus();
					return;
				}
				// Page-mode settings are applied before PrintNormal so that the print uses them.
				SetPageModeProperty();
				// The station comes from the station combo's text through GetPrinterStation, not
				// from the currentStation field that the immediate-print path uses.
				PrinterStation selStation = GetPrinterStation(cmbStation.Text);
				objPOSPrinter.PrintNormal(selStation,strPrintData);
			}
			catch(PosControlException exp)
			{
				RaiseException(exp);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Open means only that the printer field is non-null; the device's own state is not
		/// queried.
		/// </summary>
		private bool ChkPrinterOpen()
		{
			if (objPOSPrinter != null)
			{
				return true;
			}
			return false;
		}

		private void btnImmPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				string strPrintData= string.Empty; 
				// Unlike the normal-print path, this text is not trimmed, so whitespace-only input
				// passes the length check and is sent.
				strPrintData = txtPrintData.Text.ToString();
				if (strPrintData.Length <=0)
				{
					prov.SetError(txtPrintData, "Enter print data");
					txtPrintData.Focus();
					return;
				}
				// Uses currentStation, which cmbStation_SelectedIndexChanged keeps up to date.
				objPOSPrinter.PrintImmediate(currentStation,strPrintData);
			}
			catch(PosControlException exp)
			{
				RaiseException(exp);
			}
			catch (Exception ex)
			{
				
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		
		private void objPosExplorer_DeviceAddedEvent(object sender, DeviceChangedEventArgs e)
		{
		}

		private void objPosExplorer_DeviceRemovedEvent(object sender, DeviceChangedEventArgs e)
		{
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When print-manager mode is checked, closing also clears the printer list,
				// because that list was filled from the open printer's own property.
				if (PrnMgrEnable.Checked)
				{
					if (!ChkPrinterOpen())
					{
						MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					
					if(cmbPrinter.Items.Count>0)
					{
						cmbPrinter.Items.Clear();
					}
					ServerName.Enabled=false;
					PortNumber.Enabled=false;
					btnConnectServer.Enabled=false;
					chkTransaction.Enabled=true;
					chkTransaction.Checked=false;
					chkPageModeOn.Enabled=true;
					chkPageModeOn.Checked=false;
					btnSetProp.Enabled=false;
					btnOpen.Enabled =true;
					btnClaim.Enabled =true;
					btnRelease.Enabled =true;
					chkDeviceEnabled.Enabled =true;
					// The device is closed before the field is set to null; in the other order,
					// Close would be called on null.
					objPOSPrinter.Close();
					objPOSPrinter  =null;
					PrnMgrEnable.Enabled =true;
					PrnMgrEnable.Checked=false;
					cmbSOType.Enabled=true;
					cmbPrinter.Enabled=true;
					// Print-manager mode is unchecked here, so the send-to-any-printer option is
					// unchecked and disabled with it.
					chkSndtoAnyPrn.Enabled=false;
					chkSndtoAnyPrn.Checked=false;
				}

				else
				{
					// The second check below is the same as this one; by then the field has not
					// changed, so only this first check can return.
					if (!ChkPrinterOpen())
					{
						MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					Cursor = Cursors.WaitCursor;
					if (!ChkPrinterOpen())
					{
						MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// The device-enabled and async boxes are unchecked before Close, so their
					// change handlers run while the printer object still exists.
					chkDeviceEnabled.Checked=false;
					chkAsync.Checked = false;
					objPOSPrinter.Close();
					cmbSOType.Focus();
					chkDeviceEnabled.Checked=false;
					btnOpen.Enabled =true;
					btnClaim.Enabled =true;
					objPOSPrinter  =null;
					chkTransaction.Enabled=true;
					chkTransaction.Checked=false;
					chkPageModeOn.Enabled=true;
					chkPageModeOn.Checked=false;
					btnSetProp.Enabled=false;
					sbRALREVEX.Text = "Printer Closed";
					cmbPrinter.Enabled=true;
					cmbSOType.Enabled=true;
					// Re-enables the controls that btnOpen_Click locked, so a new device type or
					// logical name can be chosen.
					grpPrintManager.Enabled=true;
				}
			}
			catch (PosControlException exp)
			{
				RaiseException(exp);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void RALREVEX_Load(object sender, System.EventArgs e)
		{
			try
			{

				//Open the POSExplorer to get the list of available POS objects
				objPosExplorer = new PosExplorer(this);
                LoadBarcodeSymbology();
                // Default indexes are set before LoadPOSPrinters, which reads
                // cmbSOType.SelectedItem and needs it set. Each combo must already hold at least
                // one item, or setting index 0 throws.
                SetComboSelectedIndex();
				objPosExplorer.DeviceAddedEvent +=new DeviceChangedEventHandler(objPosExplorer_DeviceAddedEvent);
				objPosExplorer.DeviceRemovedEvent +=new DeviceChangedEventHandler(objPosExplorer_DeviceRemovedEvent);
				// If the device-type combo has no selection, no printers are loaded and the
				// printer list stays as it is.
				if (cmbSOType.SelectedIndex>=0)
				{
					LoadPOSPrinters();
				}
				sbRALREVEX.Text = "Contoso OPOS Test Application";
				cmbSOType.Focus();
			}
			catch (PosControlException ex)
			{
				RaiseException(ex);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void SetComboSelectedIndex()
		{
			cmbStation.SelectedIndex = 0 ;
			cmbSOType.SelectedIndex=0;
			cmbBarcodeAlignment.SelectedIndex = 0;
			cmbBarcodeTextAlignment.SelectedIndex = 0 ;
			cmbLogoPosition.SelectedIndex = 0 ;
			cmbBarSymbology.SelectedIndex =0;
			cmbPgDirection.SelectedIndex =0;
			cmbPageModeStation.SelectedIndex =0;
			cmbBitmapAlign.SelectedIndex =0;
			cmbRotation.SelectedIndex =0;
			cmbCheckLevel.SelectedIndex =0;
			cmbSetBitmap.SelectedIndex =0;
		}

		/// <summary>
		/// Fills the printer combo from a '~'-separated string and selects the first entry when any
		/// exist.
		/// </summary>
		private void AddPrinterstoCombo(string printersList)
		{
			cmbPrinter.Items.Clear();
			//Split the printer names on '~'
			string printers = printersList;
			string[] printerStr = printers.Split('~');
			// The loop stops one short of the last segment, so text after the final '~' is never
			// added. For example, "A~B~" splits into "A", "B", "" and adds A and B, and "A~B" adds
			// only A.
			for(int i=0; i<printerStr.Length-1; i++)
			{
				cmbPrinter.Items.Add(printerStr[i]);
			}
			if(cmbPrinter.Items.Count > 0)
			{
				cmbPrinter.SelectedIndex=0;
			}
		}

		private void LoadPOSPrinters()
		{
			//Retreive the available POS printer objects
			cmbPrinter.Items.Clear();
			DeviceCollection printers; 
			// Asks the explorer for all PosPrinter devices; a logical name is kept only when the
			// device's service object matches the selected type.
			printers = objPosExplorer.GetDevices("PosPrinter");
			int lengthPrinters = printers.Count;
			for (int i = 0; i < lengthPrinters; i++)
			{
				// The type is read again on every pass of the loop; any type other than the two
				// matched here clears the list on each pass, so it ends empty.
				switch (cmbSOType.SelectedItem.ToString())
				{
					case "CPCL":
						if (printers[i].ServiceObjectName == "CPCLSO")
						{
							if (printers[i].LogicalNames.Length > 0)
							{
								{
									string[] logNmaes = printers[i].LogicalNames;
									for (int j = 0; j < logNmaes.Length; j++)
									{
										string lname = logNmaes[j];
										cmbPrinter.Items.Add(lname);

									}
								}
							}
						}
						break;
					case "ZPL":
						if (printers[i].ServiceObjectName == "ZPLSO")
						{
							if (printers[i].LogicalNames.Length > 0)
							{
								{
									string[] logNmaes = printers[i].LogicalNames;
									for (int j = 0; j < logNmaes.Length; j++)
									{
										string lname = logNmaes[j];
										// Under ZPL the logical name "PRINTMANAGER" is left out of
										// the list; under CPCL no name is filtered.
										if (lname != "PRINTMANAGER")
											cmbPrinter.Items.Add(lname);

									}
								}
							}
						}
						break;
					default:
						cmbPrinter.Items.Clear();
						break;
				}
			}
			if(cmbPrinter.Items.Count > 0)
			{
				cmbPrinter.SelectedIndex=0;
			}
		}
		
		private void objPOSPrinter_OutputCompleteEvent(object sender, OutputCompleteEventArgs e)
		{
		
		}

		private void objPOSPrinter_StatusUpdateEvent(object sender, StatusUpdateEventArgs e)
		{

			// The status is matched as a decimal string. Any value not listed here is ignored with
			// no message.
			switch (e.Status.ToString())
			{
				case "11":		//Cover open
					MessageBox.Show("Printer Cover open", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case "12":		//cover close
					MessageBox.Show("Printer Cover Closed", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case "24":		//printer paper empty
					MessageBox.Show("Out of Paper", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case "23":		//Paper ready
					MessageBox.Show("Paper Ready", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case "20":
					MessageBox.Show("Low Paper Supply", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case "2003":
					MessageBox.Show("Printer offline", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case "25":
					MessageBox.Show("Paper Near End Warning", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;
			}
		}

		private void cmbStation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only these three texts are matched; any other station text leaves currentStation
			// unchanged.
			switch (cmbStation.SelectedItem.ToString().ToUpper())
			{
				case "RECEIPT":
					currentStation=PrinterStation.Receipt;
					break;
				case "JOURNAL":
					currentStation=PrinterStation.Journal;
					break;
				case "TWORECEIPTJOURNAL":
					currentStation=PrinterStation.TwoReceiptJournal;
					break;
			}
		}
		
		private void cmbBarSymbology_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo text is upper-cased and mapped to the symbology enum; text with no case
			// here leaves CurrentSymbology unchanged.
			switch (cmbBarSymbology.SelectedItem.ToString().ToUpper())
			{
				case "CODABAR":
					CurrentSymbology =BarCodeSymbology.Codabar;
					break;
				case "CODE128":
					CurrentSymbology =BarCodeSymbology.Code128;;
					break;
				case "CODE128PARSED":
					CurrentSymbology =BarCodeSymbology.Code128Parsed;
					break;
				case "CODE39":
					CurrentSymbology =BarCodeSymbology.Code39;
					break;
				case "CODE93":
					CurrentSymbology =BarCodeSymbology.Code93;
					break;
				case "EAN128":
					CurrentSymbology =BarCodeSymbology.Ean128;
					break;
				case "EAN13S":
					CurrentSymbology =BarCodeSymbology.Ean13S;
					break;
				case "EAN8S":
					CurrentSymbology =BarCodeSymbology.Ean8S;
					break;
				case "EANJAN8":
					CurrentSymbology =BarCodeSymbology.EanJan8;
					break;
				case "EANJAN13":
					CurrentSymbology =BarCodeSymbology.EanJan13;
					break;
				case "ITF":
					CurrentSymbology =BarCodeSymbology.Itf;
					break;
				case "MAXICODE":
					CurrentSymbology =BarCodeSymbology.MaxiCode;
					break;
				case "RSS14":
					CurrentSymbology =BarCodeSymbology.Rss14;
					break;
				case "PDF417":
					CurrentSymbology =BarCodeSymbology.Pdf417;
					break;
				case "RSSEXPANDED":
					CurrentSymbology =BarCodeSymbology.RssExpanded;
					break;
				case "TF":
					CurrentSymbology =BarCodeSymbology.TF;
					break;
				case "UPCA":
					CurrentSymbology =BarCodeSymbology.Upca;
					break;
				case "UPCAS":
					CurrentSymbology =BarCodeSymbology.Upcas;
					break;
				case "UPCD1":
					CurrentSymbology =BarCodeSymbology.Upcd1;
					break;
				case "UPCD2":
					CurrentSymbology =BarCodeSymbology.Upcd2;
					break;
				case "UPCD3":
					CurrentSymbology =BarCodeSymbology.Upcd3;
					break;
				case "UPCD4":
					CurrentSymbology =BarCodeSymbology.Upcd4;
					break;
				case "UPCD5":
					CurrentSymbology =BarCodeSymbology.Upcd5;
					break;
				case "OCRA":
					CurrentSymbology =BarCodeSymbology.Ocra;
					break;
				case "OCRB":
					CurrentSymbology =BarCodeSymbology.Ocrb;
					break;
				case "UPCE":
					CurrentSymbology =BarCodeSymbology.Upce;
					break;
				case "UPCES":
					CurrentSymbology =BarCodeSymbology.Upces;
					break;

			}
		}

		private void btnSetLogo_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (txtLogoData.Text.Trim().Length <=0)
				{
					prov.SetError(txtLogoData, "Enter Logo data");
					txtLogoData.Focus();
					return;
				}
				// Index 0 sets the top logo; any other index, including -1 when nothing is
				// selected, sets the bottom logo.
				if (cmbLogoPosition.SelectedIndex == 0)
				{
					objPOSPrinter.SetLogo(PrinterLogoLocation.Top ,txtLogoData.Text.Trim());
					MessageBox.Show("Top Logo Updated Successfully", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					objPOSPrinter.SetLogo(PrinterLogoLocation.Bottom,txtLogoData.Text.Trim());
					MessageBox.Show("Bottom Logo Updated Successfully", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(PosControlException ex)
			{
				RaiseException(ex);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void btnClearPrintArea_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// The page-mode station is set before the cancel, so the cancel applies to the
				// station chosen in the page-mode combo.
				objPOSPrinter.PageModeStation=currentPageModeStation;
				objPOSPrinter.PageModePrint(PageModePrintControl.Cancel);
				// Unchecking page mode here lets page mode be switched on again after the print
				// area is cleared.
				chkPageModeOn.Checked =false;
				chkPageModeOn.Enabled =true;
			}
			catch (PosControlException exp)
			{
				RaiseException(exp);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmbSOType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// In print-manager mode a type change refills the printer list from the open
				// printer's "Avalible...Printers" property instead of from the explorer.
				if (PrnMgrEnable.Checked)
				{
					if (ChkPrinterOpen())
					{
						string printersList = string.Empty;
						switch(cmbSOType.SelectedItem.ToString())
						{
							case "CPCL":
								PropertyInfo prop = objPOSPrinter.GetType().GetProperty("AvalibleCPCLPrinters");
								if (prop != null)
								{
									// The property value is a '~'-separated list that
									// AddPrinterstoCombo splits into the combo.
									printersList = prop.GetValue(objPOSPrinter, null).ToString();
									AddPrinterstoCombo(printersList);
									// Under both device types this path disables the set-bitmap
									// and rotate-print buttons.
									btnSetBitmap.Enabled=false;
									btnRotatePrint.Enabled =false;
								}
								break;
							case "ZPL":
								PropertyInfo pi = objPOSPrinter.GetType().GetProperty("AvalibleZPLPrinters");
								if (pi != null)
								{
									printersList = pi.GetValue(objPOSPrinter, null).ToString();
									AddPrinterstoCombo(printersList);
									btnSetBitmap.Enabled=false;
									btnRotatePrint.Enabled =false;
								}
								break;

						}
					}
					else
					{
						MessageBox.Show("No remote connection is established", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					Cursor = Cursors.WaitCursor;
					// A new explorer is created only when one already exists; if none was ever
					// created, the printer list is not reloaded.
					if (objPosExplorer != null)
					{
						objPosExplorer = new PosExplorer(this);
						if (cmbSOType.SelectedIndex>=0)
						{
							LoadPOSPrinters();
						}
					}
					btnOpen.Enabled =true;
					// Dropping the printer reference here marks it closed, so after changing the
					// device type the user must open a printer again.
					objPOSPrinter  =null;
					sbRALREVEX.Text = "Contoso OPOS Test Application";
				}
			}
			catch (PosControlException ex)
			{
				RaiseException(ex);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void objPOSPrinter_ErrorEvent(object sender, DeviceErrorEventArgs e)
		{
			string strMsg = string.Empty;
			// Only the extended codes 201, 202 and 203 get their own messages; any other code
			// shows a message only when the main error code is Illegal.
			switch (e.ErrorCodeExtended.ToString())
			{
				case "201":
					strMsg = "Printer Cover open";
					break;
				case "202":
					strMsg = "Out of Paper";
					break;
				case "203":
					strMsg = "Out of Paper";
					break;
				default:
					if (e.ErrorCode == ErrorCode.Illegal)
					{
						strMsg = "Invalid pararmeter";
					}
					break;
			}

			// ErrorResponse is set to ContinueInput only when a message was shown; for any other
			// error it keeps the value it came in with.
			if (strMsg.Length > 0)
			{
				MessageBox.Show(strMsg, "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.ErrorResponse = ErrorResponse.ContinueInput;
			}
		}
		
		private void btnPrintBitmap_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				
				OpenFileDialog OpnFileDlg = new OpenFileDialog();
				// CPCL is offered only .bmp files, while any other type also gets the *.grf
				// filter.
				if (cmbSOType.SelectedItem.ToString() == "CPCL")
				{
					OpnFileDlg.Filter = "Bitmap Files(*.bmp)|*.bmp";
				}
				else
				{
					OpnFileDlg.Filter = "Bitmap Files(*.bmp)|*.bmp|Image Files(*.grf)|*.grf";
				}
				int nPrint = 1;
				// The alignment is turned into a negative code taken from the combo text. For
				// example, "Right" becomes "RIGHT" and gives -3. Any text not listed gives -2, the
				// same code as CENTER.
				switch(cmbBitmapAlign.SelectedItem.ToString().ToUpper())
				{
					case "LEFT":
						nPrint = -1;
						break;
					case "CENTER":
						nPrint = -2;
						break;
					case "RIGHT":
						nPrint = -3;
						break;
					default:
						nPrint = -2;
						break;
				}
				// The width stays 1 unless the type is CPCL, where the bitmap file is loaded to
				// read its real pixel width.
				int imageWidth = 1;
				if (OpnFileDlg.ShowDialog()	== DialogResult.OK)
				{
					Cursor = Cursors.WaitCursor;
					if (cmbSOType.SelectedItem.ToString() == "CPCL")
					{
						Bitmap loadImage = new Bitmap(OpnFileDlg.FileName.ToString());
						imageWidth = loadImage.Width;
					}
                    // Page-mode settings are applied just before the bitmap is sent, in the same
                    // way as in btnPrintNormal_Click.
                    SetPageModeProperty();
					objPOSPrinter.PrintBitmap( currentStation, OpnFileDlg.FileName.ToString(), imageWidth,nPrint);
				}
			}
			catch(PosControlException exp)
			{
				RaiseException(exp);
			}
			catch (Exception ex)
			{
				if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		
		#endregion
	}
}
