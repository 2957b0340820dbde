/*
 * Validates the font editor fields and the kiosk settings fields of the DeviceManager form.
 * ValidateFont runs its checks in a fixed order and stops at the first failure: the ZPL character
 * set must be chosen, then duplicates are looked up, then the required fields are tested. A failed
 * check marks the control through dmErrorProvider, repeats the message in lblErrorMsg and focuses
 * the control. Each duplicate lookup reloads the font data through GetFontXML, picks the table
 * named after the printer type and scans its rows. Most kiosk text boxes pair a KeyPress filter,
 * an Enter-to-Tab KeyDown, a TextChanged that clears errors, and a Leave handler that clamps the
 * value into range.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;  

namespace DeviceManager
{
	public partial class DeviceManager : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true only when every check passes. The mode is read from btnSave.Text: "Save"
		/// checks new entries and "Update" checks an edited entry. The text is compared upper-cased
		/// and trimmed, so " save" also counts. cmbPrinterModel must have a selected item, or the
		/// ToString calls throw.
		/// </summary>
		private bool ValidateFont()
		{
			try
			{
				// Only ZPL fonts carry a character set, so an empty checked-combo text fails here,
				// before any duplicate lookup runs.
				if (cmbPrinterModel.SelectedItem.ToString() == constZPLPrinter)
				{
					if (chkCmbCharacterSet.Text.Trim().Length == 0)
					{
						dmErrorProvider.SetError(chkCmbCharacterSet, "Select atleast one Character Set");
						lblErrorMsg.Text = "Select atleast one Character Set";
						chkCmbCharacterSet.Focus();
						return false;
					}
				}
				// The raw text is captured untrimmed and passed as-is to the duplicate lookups,
				// which compare strings exactly.
				string fontNameValidation = txtFontName.Text;
				string fontSizeValidation = txtFontSize.Text;
					
				// For a new ZPL entry, the character set text must not match another row's
				// CharacterSetNumber.
				if ((btnSave.Text.ToUpper().Trim() == "Save".ToUpper().Trim()) && (cmbPrinterModel.SelectedItem.ToString() == constZPLPrinter) )	
				{
					if (IsAlreadyExistsCharacterSetNumberInZPL(chkCmbCharacterSet.Text.Trim()) )
					{
						dmErrorProvider.SetError(chkCmbCharacterSet, "Character Set Number already exists");
						lblErrorMsg.Text = "Character Set Number already exists";
						chkCmbCharacterSet.Focus();
						return false ; 
					}
				}

				//Check for Already existing Unique records
				if (btnSave.Text.ToUpper().Trim() == "Save".ToUpper().Trim())
				{
					// ZPL entries are keyed by face alone, while other printers are keyed by face
					// and size together.
					if (cmbPrinterModel.SelectedItem.ToString() == constZPLPrinter)
					{
						if (IsAlreadyExistsFontNameZPL(fontNameValidation))
						{
							dmErrorProvider.SetError(txtFontName, "Font TypeFace Index already exists");
							lblErrorMsg.Text = "Font TypeFace Index already exists";
							txtFontName.Focus();
							return false;
						}
					}
					else
					{
						if (IsAlreadyExistsFontNameCPCL(fontNameValidation,fontSizeValidation))
						{
							dmErrorProvider.SetError(txtFontName, "Font TypeFace Index already exists");
							// Both boxes are marked because the clash comes from the pair of
							// values, not from either box alone.
							dmErrorProvider.SetError(txtFontSize, "Font TypeFace Index already exists");
							lblErrorMsg.Text = "Font TypeFace Index already exists";
							txtFontName.Focus();
							return false;
						}
					}
				}

				// In Update mode the same lookups run, but the entry being edited must not be
				// reported as its own duplicate.
				if (btnSave.Text.ToUpper().Trim() == "Update".ToUpper().Trim())
				{
					if (cmbPrinterModel.SelectedItem.ToString() == constZPLPrinter) 
					{
						if (IsAlreadyExistsCharacterSetNumberInZPL(chkCmbCharacterSet.Text.Trim()) )
						{
							dmErrorProvider.SetError(chkCmbCharacterSet, "Character Set Number already exists");
							lblErrorMsg.Text = "Character Set Number already exists";
							chkCmbCharacterSet.Focus();
							return false ;
						}
					}
					// fontNameModifiable is a form field and is overwritten on every Update
					// validation with the text of the selected tree node. A node must be selected
					// in tvwFontInfo, or SelectedNode.Text throws.
					fontNameModifiable = tvwFontInfo.SelectedNode.Text.ToString().Trim();
					if (cmbPrinterModel.SelectedItem.ToString() == constZPLPrinter) 
					{
						// A ZPL match is ignored when the node text equals the typed face, i.e.
						// the face was left unchanged.
						if ( (IsAlreadyExistsFontNameZPL(fontNameValidation) && ((fontNameModifiable) != txtFontName.Text)) )
						{
							dmErrorProvider.SetError(txtFontName, "Font TypeFace Index already exists");
							lblErrorMsg.Text = "Font TypeFace Index already exists";
							txtFontName.Focus();
							return false;
						}
					}
					else
					{
						// For other printers the node text is compared with "face,size". For
						// example, node "7,0" with face 7 and size 0 counts as the edited entry
						// itself, so no error is raised.
						if ((IsAlreadyExistsFontNameCPCL(fontNameValidation,fontSizeValidation)) && ((fontNameModifiable) != txtFontName.Text + "," + txtFontSize.Text))
						{
							dmErrorProvider.SetError(txtFontName, "Font TypeFace Index already exists");
							dmErrorProvider.SetError(txtFontSize, "Font TypeFace Index already exists");
							lblErrorMsg.Text = "Font TypeFace Index already exists";
							txtFontName.Focus();
							return false;
						}
					}
				}


				// The required-field checks come after the duplicate checks, so an empty face is
				// first looked up as a duplicate and only then reported as missing.
				if (txtFontName.Text.Trim().Trim().Length == 0)
				{
					dmErrorProvider.SetError(txtFontName, "Enter Font Name");
                    lblErrorMsg.Text = "Enter Font Name";
					txtFontName.Focus();
					return false ;
				}
				// Font size is required only for non-ZPL printers, matching the face-plus-size key
				// used above.
				if (cmbPrinterModel.SelectedItem.ToString() != constZPLPrinter) 
				{
					if (txtFontSize.Text.Trim().Length == 0)
					{
						dmErrorProvider.SetError(txtFontSize, "Enter Font Size");
                        lblErrorMsg.Text = "Enter Font Size";
						txtFontSize.Focus();
						return false ;
					}
				} 
				if (txtFontHeight.Text.Trim().Trim().Length == 0)
				{
					dmErrorProvider.SetError(txtFontHeight, "Enter Font Height");
                    lblErrorMsg.Text = "Enter Font Height";
					txtFontHeight.Focus();
					return false ;
				}
				if (txtFontWidth.Text.Trim().Trim().Length == 0)
				{
					dmErrorProvider.SetError(txtFontWidth, "Enter Font Width");
                    lblErrorMsg.Text = "Enter Font Width";
					txtFontWidth.Focus();
					return false ;
				}
				if (txtLineHeight.Text.Trim().Trim().Length == 0)
				{
					dmErrorProvider.SetError(txtLineHeight, "Enter Line Height");
                    lblErrorMsg.Text = "Enter Line Height";
					txtLineHeight.Focus();
					return false ;
				}
				if (txtInterGap.Text.Trim().Trim().Length == 0)
				{
					dmErrorProvider.SetError(txtInterGap, "Enter Inter Character Gap");
                    lblErrorMsg.Text = "Enter Inter Character Gap";
					txtInterGap.Focus();
					return false ;
				}
				if (txtCharWidth.Text.Trim().Trim().Length == 0)
				{
					dmErrorProvider.SetError(txtCharWidth, "Enter Total Character Width");
                    lblErrorMsg.Text = "Enter Total Character Width";
					txtCharWidth.Focus();
					return false ;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return true;
		}
	
		/// <summary>
		/// Scans the ZPL table for a row whose Font_Index string equals fontIndex exactly and
		/// returns at the first match.
		/// </summary>
		private bool IsAlreadyExistsFontIndexZPL(string fontIndex)
		{
			bool isDuplicate = false;
			// This empty DataSet is replaced by the one from GetFontXML, and the finally block
			// disposes whichever instance the variable holds when the method exits.
			DataSet dsFontList = new DataSet();
			try
			{
				dsFontList = GetFontXML();
				// If no table name matches, this empty table stays selected, the row loop runs
				// zero times and the result is false.
				DataTable dtFontList = new DataTable();
				int tableCnt = dsFontList.Tables.Count;
				DataTable[] tableFont = new DataTable[tableCnt];
				// Every table is visited and no loop breaks early, so if two tables match the
				// printer name, the last one wins.
				for (int n=0; n<tableCnt; n++)
				{
					tableFont[n] = dsFontList.Tables[n];
					if (tableFont[n].TableName.ToString().ToUpper() == constZPLPrinter)
					{
						dtFontList = tableFont[n];
					}
				}
				
				for (int i = 0; i < dtFontList.Rows.Count; i++)
				{
					DataRow drFontDetail = dtFontList.Rows[i];
					string fontIndexFromXMl = drFontDetail["Font_Index"].ToString()  ; 
					if (fontIndexFromXMl == fontIndex)
					{
						isDuplicate = true;
						return isDuplicate;
					}
				}
				return isDuplicate;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dsFontList != null)
				{
					dsFontList.Dispose() ;
				}
			}
		}
	
		/// <summary>
		/// Reports a duplicate while the button reads "Save" or "Update". Rows whose face is D, A or F
		/// are ignored, as is the row whose Font_Index equals txtFontIndex, so an entry does not
		/// clash with itself.
		/// </summary>
		private bool IsAlreadyExistsCharacterSetNumberInZPL(string characterSetNumber)
		{
			// The button-text test inside the row condition is re-evaluated for every row, so in
			// any other mode no row can match.
			bool isDuplicate = false;
			DataSet dsFontList = new DataSet();
			try
			{
				dsFontList = GetFontXML();
				DataTable dtFontList = new DataTable();
				int tableCnt = dsFontList.Tables.Count;
				DataTable[] tableFont = new DataTable[tableCnt];
				for (int n=0; n<tableCnt; n++)
				{
					tableFont[n] = dsFontList.Tables[n];
					if (tableFont[n].TableName.ToString().ToUpper() == constZPLPrinter)
					{
						dtFontList = tableFont[n];
					}
				}
				
				for (int i = 0; i < dtFontList.Rows.Count; i++)
				{
					DataRow drFontDetail = dtFontList.Rows[i];
					string characterSetNumberFromXMl = drFontDetail["CharacterSetNumber"].ToString()  ; 
					string fontIndexFromXMl = drFontDetail["Font_Index"].ToString() ;
					string fontNameFromXMl = drFontDetail["Font_Face"].ToString() ;
					// Example: a row with face "B", CharacterSetNumber "13" and Font_Index "2",
					// checked while txtFontIndex reads "5", is a duplicate. The same row is
					// skipped when txtFontIndex reads "2" or when the face is "a".
					if ( ((fontNameFromXMl.ToUpper() != "D") && (fontNameFromXMl.ToUpper() != "A") && (fontNameFromXMl.ToUpper() != "F") )&&  characterSetNumberFromXMl == characterSetNumber && ((btnSave.Text.ToUpper().Trim() == "Update".ToUpper().Trim()) || (btnSave.Text.ToUpper().Trim() == "Save".ToUpper().Trim())) && txtFontIndex.Text != fontIndexFromXMl )
					{
						isDuplicate = true;
						return isDuplicate;
					}
				}
				return isDuplicate;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dsFontList != null)
				{
					dsFontList.Dispose() ;
				}
			}
		}
	
		/// <summary>
		/// Same scan as the ZPL index lookup, but over the table named by constCPCLPrinter.
		/// </summary>
		private bool IsAlreadyExistsFontIndexCPCL(string fontIndex)
		{
			bool isDuplicate = false;
			DataSet dsFontList = new DataSet();
			try
			{
				dsFontList = GetFontXML();
				DataTable dtFontList = new DataTable();
				int tableCnt = dsFontList.Tables.Count;
				DataTable[] tableFont = new DataTable[tableCnt];
				for (int n=0; n<tableCnt; n++)
				{
					tableFont[n] = dsFontList.Tables[n];
					if (tableFont[n].TableName.ToString().ToUpper() == constCPCLPrinter)
					{
						dtFontList = tableFont[n];
					}
				}
				
				for (int i = 0; i < dtFontList.Rows.Count; i++)
				{
					DataRow drFontDetail = dtFontList.Rows[i];
					string fontIndexFromXMl = drFontDetail["Font_Index"].ToString()  ; 
					if (fontIndexFromXMl == fontIndex)
					{
						isDuplicate = true;
						return isDuplicate;
					}
				}
				return isDuplicate;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dsFontList != null)
				{
					dsFontList.Dispose() ;
				}
			}
		}
		/// <summary>
		/// Matches Font_Face exactly, so case and surrounding spaces in the typed face matter.
		/// </summary>
		private bool IsAlreadyExistsFontNameZPL(string fontName)
		{
			bool isDuplicate = false;
			DataSet dsFontList = new DataSet();
			try
			{
				dsFontList = GetFontXML();
				DataTable dtFontList = new DataTable();
				int tableCnt = dsFontList.Tables.Count;
				DataTable[] tableFont = new DataTable[tableCnt];
				for (int n=0; n<tableCnt; n++)
				{
					tableFont[n] = dsFontList.Tables[n];
					if (tableFont[n].TableName.ToString().ToUpper() == constZPLPrinter)
					{
						dtFontList = tableFont[n];
					}
				}
				
				for (int i = 0; i < dtFontList.Rows.Count; i++)
				{
					DataRow drFontDetail = dtFontList.Rows[i];
					string fontNameFromXMl = drFontDetail["Font_Face"].ToString()  ; 
					if (fontNameFromXMl == fontName)
					{
						isDuplicate = true;
						return isDuplicate;
					}
				}
				return isDuplicate;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dsFontList != null)
				{
					dsFontList.Dispose() ;
				}
			}
		}
		/// <summary>
		/// Builds a "face,size" key for each row from the upper-cased stored values and compares it
		/// with the arguments joined by a comma. For example, face "7" and size "0" give "7,0".
		/// </summary>
		private bool IsAlreadyExistsFontNameCPCL(string fontName, string fontSize)
		{
			bool isDuplicate = false;
			DataSet dsFontList = new DataSet();
			try
			{
				dsFontList = GetFontXML();
				DataTable dtFontList = new DataTable();
				int tableCnt = dsFontList.Tables.Count;
				DataTable[] tableFont = new DataTable[tableCnt];
				for (int n=0; n<tableCnt; n++)
				{
					tableFont[n] = dsFontList.Tables[n];
					if (tableFont[n].TableName.ToString().ToUpper() == constCPCLPrinter)
					{
						dtFontList = tableFont[n];
					}
				}
				
				for (int i = 0; i < dtFontList.Rows.Count; i++)
				{
					DataRow drFontDetail = dtFontList.Rows[i];
					string fontNameFromXMl = drFontDetail["Font_Face"].ToString().ToUpper() + ","  + drFontDetail["Font_Size"].ToString().ToUpper();
					if (fontNameFromXMl == fontName + ","+ fontSize )
					{
						isDuplicate = true;
						return isDuplicate;
					}
				}
				return isDuplicate;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (dsFontList != null)
				{
					dsFontList.Dispose() ;
				}
			}
		}
		/// <summary>
		/// The kiosk settings sit in a group box on the same form; BringToFront draws it above the
		/// sibling controls it overlaps.
		/// </summary>
		private void btnKioskProperties_Click(object sender, System.EventArgs e)
		{
			grpKiosk.Visible = true;
			grpKiosk.BringToFront();
		}

		private void btnKioskOK_Click(object sender, System.EventArgs e)
		{
			grpKiosk.Visible = false;
		}

		/// <summary>
		/// The retract timeout box is editable only while this radio button is checked; any other
		/// state leaves it read-only.
		/// </summary>
		private void radRetractTimeout_CheckedChanged(object sender, System.EventArgs e)
		{
			txtRetractTimeout.ReadOnly = true;
			if (radRetractTimeout.Checked)
			{
				txtRetractTimeout.ReadOnly = false;
			}		
		}

		/// <summary>
		/// Accepts digits, Backspace and Enter only. Setting Handled drops any other character
		/// before it reaches the box, and the tab holding the field is reselected.
		/// </summary>
		private void txtUncutAmount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != (char)Keys.Enter))
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;
					txtUncutAmount.Focus();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Allows one decimal point. The dot count is the text length minus the length with dots
		/// removed, e.g. "2.5" gives 3 - 2 = 1, so a second '.' is rejected with an error.
		/// </summary>
		private void txtCutMargin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				int dotCount = 0;
				if (txtCutMargin.Text != string.Empty)
				{
					string txtLength  = txtCutMargin.Text;
					dotCount = (txtLength.Length) - (txtLength.Replace(".", string.Empty)).Length;
				}
				// Any other character is dropped silently; only a second dot produces an error
				// message.
				if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.') && (e.KeyChar != (char)Keys.Enter))
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;
					txtCutMargin.Focus();
				}
				else if (dotCount >= 1 && e.KeyChar == '.')
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;
					dmErrorProvider.SetError(txtCutMargin,"Invalid Cut Margin");
					lblErrorMsg.Text = "Invalid Cut Margin";
					txtCutMargin.Focus();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Any edit clears this box's error and the shared message label and enables Cancel, so a
		/// message set by a KeyPress or Leave check lasts only until the next change.
		/// </summary>
		private void txtCutMargin_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				dmErrorProvider.SetError(txtCutMargin, string.Empty);
				lblErrorMsg.Text = string.Empty;
				btnCancel.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same one-dot numeric filter as the cut margin box, applied to the presenter loop length.
		/// </summary>
		private void txtPresenterLoopLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				int dotCount = 0;
				if (txtPresenterLoopLength.Text != string.Empty)
				{
					string txtLength  = txtPresenterLoopLength.Text;
					dotCount = (txtLength.Length) - (txtLength.Replace(".", string.Empty)).Length;
				}
				if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.') && (e.KeyChar != (char)Keys.Enter))
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;
					txtPresenterLoopLength.Focus();
				}
				else if (dotCount >= 1 && e.KeyChar == '.')
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;
					dmErrorProvider.SetError(txtPresenterLoopLength,"Invalid Presenter Loop Length");
					lblErrorMsg.Text = "Invalid Presenter Loop Length";
					txtPresenterLoopLength.Focus();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same one-dot numeric filter, applied to the additional presenter length.
		/// </summary>
		private void txtPresentLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				int dotCount = 0;
				if (txtPresentLength.Text != string.Empty)
				{
					string txtLength  = txtPresentLength.Text;
					dotCount = (txtLength.Length) - (txtLength.Replace(".", string.Empty)).Length;
				}
				if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.') && (e.KeyChar != (char)Keys.Enter))
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ; 
					txtPresentLength.Focus();
				}
				else if (dotCount >= 1 && e.KeyChar == '.')
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ; 
					dmErrorProvider.SetError(txtPresentLength,"Invalid Additional Presenter Length");
					lblErrorMsg.Text = "Invalid Additional Presenter Length";
					txtPresentLength.Focus();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same one-dot numeric filter, applied to the wall compensation.
		/// </summary>
		private void txtWallCompensation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				int dotCount = 0;
				if (txtWallCompensation.Text != string.Empty)
				{
					string txtLength  = txtWallCompensation.Text;
					dotCount = (txtLength.Length) - (txtLength.Replace(".", string.Empty)).Length;
				}
				if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.') && (e.KeyChar != (char)Keys.Enter))
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;  
					txtWallCompensation.Focus();
				}
				else if (dotCount >= 1 && e.KeyChar == '.')
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ; 
					dmErrorProvider.SetError(txtWallCompensation,"Invalid Kisok Wall Compensation");
					lblErrorMsg.Text = "Invalid Kisok Wall Compensation";
					txtWallCompensation.Focus();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Whole numbers only: unlike the length fields, no decimal point is accepted here.
		/// </summary>
		private void txtRetractTimeout_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != (char)Keys.Enter))
				{
					e.Handled = true ;
					tabctrlMain.SelectedIndex = 3 ;
					txtRetractTimeout.Focus();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void txtUncutAmount_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				dmErrorProvider.SetError(txtUncutAmount, string.Empty);
				lblErrorMsg.Text = string.Empty;
				btnCancel.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void txtPresenterLoopLength_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				dmErrorProvider.SetError(txtPresenterLoopLength, string.Empty);
				lblErrorMsg.Text = string.Empty;
				btnCancel.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void txtPresentLength_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				dmErrorProvider.SetError(txtPresentLength, string.Empty);
				lblErrorMsg.Text = string.Empty;
				btnCancel.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void txtWallCompensation_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				dmErrorProvider.SetError(txtWallCompensation, string.Empty);
				lblErrorMsg.Text = string.Empty;
				btnCancel.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void txtRetractTimeout_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				dmErrorProvider.SetError(txtRetractTimeout, string.Empty);
				lblErrorMsg.Text = string.Empty;
				btnCancel.Enabled = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Moves back to tab index 2. Index 3 is the tab that the kiosk field handlers select when
		/// they reject input.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			tabctrlMain.SelectedIndex = 2 ;			
		}

		private void btnNextConfig_Click(object sender, System.EventArgs e)
		{
			tabctrlMain.SelectedIndex = 3 ;			
		}

		private void txtUncutAmount_Leave(object sender, System.EventArgs e)
		{
			try
			{
				UncutAmountValidation();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// KeyValue 13 is the Enter key; ProcessTabKey(true) moves focus to the next control, which
		/// in turn fires this box's Leave validation.
		/// </summary>
		private void txtUncutAmount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue.ToString())
			{
				case "13":
					this.ProcessTabKey(true);
					break;
			}
		}

		private void txtRetractTimeout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue.ToString())
			{
				case "13":
					this.ProcessTabKey(true);
					break;
			}
		}

		private void txtCutMargin_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue.ToString())
			{
				case "13":
					this.ProcessTabKey(true);
					break;
			}		
		}

		private void txtPresenterLoopLength_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue.ToString())
			{
				case "13":
					this.ProcessTabKey(true);
					break;
			}
		}

		private void txtPresentLength_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue.ToString())
			{
				case "13":
					this.ProcessTabKey(true);
					break;
			}
		}

		private void txtWallCompensation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue.ToString())
			{
				case "13":
					this.ProcessTabKey(true);
					break;
			}
		}

		private void txtCutMargin_Leave(object sender, System.EventArgs e)
		{
			try
			{
				CutMarginValidation();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Keeps the cut margin between 2 and 9. An empty box becomes "2" with the minimum message.
		/// Out-of-range values are rewritten and the kiosk tab is selected, e.g. 12 becomes "9" and
		/// 1.5 becomes "2".
		/// </summary>
		private void CutMarginValidation()
		{
			try
			{
				string strMsg = string.Empty;
				ClearKioskErrorProvider();

				if (txtCutMargin.Text.Length == 0)
				{
					txtCutMargin.Text = "2";
					strMsg = "Invalid value...Cut margin set to Minimum value";
				}
				else
				{
					double cutMargin = Convert.ToDouble(txtCutMargin.Text);
					if (cutMargin == 0)
					{
						txtCutMargin.Text = "2";
						strMsg = "Invalid value...Cut margin set to Minimum value";
					}

					// A value from 2 to 9 inclusive returns here, before any message is set.
					if ((cutMargin == 0) || ((cutMargin <= 9) && (cutMargin >= 2)))
					{
						return;
					}
					else
					{
						if (cutMargin != 0)
						{
							if ((cutMargin < 2) || (cutMargin > 9))
							{
								if (cutMargin > 9)
								{
									txtCutMargin.Text = "9";
									strMsg = "Invalid value...Cut margin set to Maximum value";
								}

								if (cutMargin < 2)
								{
									txtCutMargin.Text = "2";
									strMsg = "Invalid value...Cut margin set to Minimum value";
								}
								tabctrlMain.SelectedIndex = 3 ;
							}
						}
					}
				}			
				// An empty strMsg clears the error icon, so only a rewritten value leaves a
				// visible message.
				dmErrorProvider.SetError(txtCutMargin, strMsg);
                lblErrorMsg.Text = strMsg;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Keeps the retract timeout between 0 and 300. An empty box becomes "0". For example, 400
		/// becomes "300" and -5 becomes "0"; 150 leaves strMsg empty, which clears the error.
		/// </summary>
		private void RetractTimeoutValidation()
		{
			try
			{
				string strMsg = string.Empty;
				ClearKioskErrorProvider();
			
				if (txtRetractTimeout.Text.Length == 0)
				{
					txtRetractTimeout.Text = "0";
					strMsg = "Invalid value...Retract Timeout set to Minimum value";
				}
				else
				{
					double retractTimeout = Convert.ToDouble(txtRetractTimeout.Text);

					if ((retractTimeout <= 0) && (retractTimeout >= 300))
					{
						return;
					}
					else
					{
						// Both bounds are exclusive here, so exactly 0 or exactly 300 is kept as
						// typed.
						if ((retractTimeout < 0) || (retractTimeout > 300))
						{
							if (retractTimeout > 300)
							{
								txtRetractTimeout.Text = "300";
								strMsg = "Invalid value...Retract Timeout set to Maximum value";
							}

							if (retractTimeout < 0)
							{
								txtRetractTimeout.Text = "0";
								strMsg = "Invalid value...Retract Timeout set to Minimum value";
							}
							tabctrlMain.SelectedIndex = 3 ;
						}
					}
				}
				dmErrorProvider.SetError(txtRetractTimeout, strMsg);
				lblErrorMsg.Text = strMsg;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clamps the uncut amount to the 10..60 range. Zero returns unchanged; 5 becomes "10", 75
		/// becomes "60", and 30 falls through with an empty message.
		/// </summary>
		private void UncutAmountValidation()
		{
			try
			{
				string strMsg = string.Empty;
				ClearKioskErrorProvider();
				// Empty text becomes "0", which a later Leave accepts through the zero test below
				// without further change.
				if (txtUncutAmount.Text.Length == 0)
				{
					txtUncutAmount.Text = "0";
					strMsg = "Invalid value...Uncut Amount set to Minimum value";
				}
				else
				{
					double uncutAmount = Convert.ToDouble(txtUncutAmount.Text);
					if ((uncutAmount == 0) || ((uncutAmount <= 10) && (uncutAmount >= 60)))
					{
						return;
					}
					else
					{
						if (uncutAmount != 0)
						{
							if ((uncutAmount < 10) || (uncutAmount > 60))
							{
								if (uncutAmount > 60)
								{
									txtUncutAmount.Text = "60";
									strMsg = "Invalid value...Uncut Amount set to Maximum value";
								}

								if (uncutAmount < 10)
								{
									txtUncutAmount.Text = "10";
									strMsg = "Invalid value...Uncut Amount set to Minimum value";
								}
								tabctrlMain.SelectedIndex = 3 ;
							} 
						}
					} 
				}
				dmErrorProvider.SetError(txtUncutAmount, strMsg);
				lblErrorMsg.Text = strMsg;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clamps the presenter loop length to 3..1023. Zero returns unchanged; 2 becomes "3", 2000
		/// becomes "1023", and 500 is kept with an empty message.
		/// </summary>
		private void PresenterLoopLengthValidation()
		{
			try
			{
				string strMsg = string.Empty;
				ClearKioskErrorProvider();
				if (txtPresenterLoopLength.Text.Length == 0)
				{
					txtPresenterLoopLength.Text = "0";
					strMsg = "Invalid value...Presenter Loop Length set to Minimum value";
				}
				else
				{
					double presenterLoopLength = Convert.ToDouble(txtPresenterLoopLength.Text);
					if ((presenterLoopLength == 0) || ((presenterLoopLength <= 10) && (presenterLoopLength >= 60)))
					{
						return;
					}
					else
					{
						if (presenterLoopLength != 0)
						{
							if ((presenterLoopLength < 3) || (presenterLoopLength > 1023))
							{
								if (presenterLoopLength > 1023)
								{
									txtPresenterLoopLength.Text = "1023";
									strMsg = "Invalid value...Presenter Loop Length set to Maximum value";
								}

								if (presenterLoopLength < 3)
								{
									txtPresenterLoopLength.Text = "3";
									strMsg = "Invalid value...Presenter Loop Length set to Minimum value";
								}
								tabctrlMain.SelectedIndex = 3 ;
							} 
						}
					} 
				}
				dmErrorProvider.SetError(txtPresenterLoopLength, strMsg);
				lblErrorMsg.Text = strMsg;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clamps the present length to 0..255. For example, 300 becomes "255"; values inside the
		/// range reach SetError with an empty message.
		/// </summary>
		private void PresentLengthValidation()
		{
			try
			{
				string strMsg = string.Empty;
				ClearKioskErrorProvider();
				if (txtPresentLength.Text.Length == 0)
				{
					txtPresentLength.Text = "0";
					strMsg = "Invalid value...Present Length set to Minimum value";
				}
				else
				{
					double presentLength = Convert.ToDouble(txtPresentLength.Text);
	
					if ((presentLength <= 0) && (presentLength >= 255))
					{
						return;
					}
					else
					{
						if ((presentLength < 0) || (presentLength > 255))
						{
							if (presentLength > 255)
							{
								txtPresentLength.Text = "255";
								strMsg = "Invalid value...Present Length set to Maximum value";
							}

							if (presentLength < 0)
							{
								txtPresentLength.Text = "0";
								strMsg = "Invalid value...Present Length set to Minimum value";
							}
							tabctrlMain.SelectedIndex = 3 ;
						}
					}
				}
				dmErrorProvider.SetError(txtPresentLength, strMsg);
				lblErrorMsg.Text = strMsg;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clamps the wall compensation to 0..255 in the same way as the present length; empty text
		/// becomes "0" with the minimum message.
		/// </summary>
		private void WallCompensationValidation()
		{
			try
			{
				string strMsg = string.Empty;
				ClearKioskErrorProvider();

				if (txtWallCompensation.Text.Length == 0)
				{
					txtWallCompensation.Text = "0";
					strMsg = "Invalid value...Wall Compensation set to Minimum value";
				}
				else
				{
					double wallCompensation = Convert.ToDouble(txtWallCompensation.Text);
					if ((wallCompensation <= 0) && (wallCompensation >= 255))
					{	
						return;
					}
					else
					{
						if ((wallCompensation < 0) || (wallCompensation > 255))
						{
							if (wallCompensation > 255)
							{
								txtWallCompensation.Text = "255";
								strMsg = "Invalid value...Wall Compensation set to Maximum value";
							}

							if (wallCompensation < 0)
							{
								txtWallCompensation.Text = "0";
								strMsg = "Invalid value...Wall Compensation set to Minimum value";
							}
							tabctrlMain.SelectedIndex = 3 ;
						}
					}
				}
				dmErrorProvider.SetError(txtWallCompensation, strMsg);
				lblErrorMsg.Text = strMsg;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Runs the retract timeout clamp when focus leaves; a parse failure is reported in a
		/// message box.
		/// </summary>
		private void txtRetractTimeout_Leave(object sender, System.EventArgs e)
		{
			try
			{
				RetractTimeoutValidation();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}		
		}

		/// <summary>
		/// Runs the presenter loop length clamp when focus leaves; errors are shown, not rethrown.
		/// </summary>
		private void txtPresenterLoopLength_Leave(object sender, System.EventArgs e)
		{
			try
			{
				PresenterLoopLengthValidation();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}		
		}

		/// <summary>
		/// Runs the present length clamp when focus leaves; errors are shown, not rethrown.
		/// </summary>
		private void txtPresentLength_Leave(object sender, System.EventArgs e)
		{
			try
			{
				PresentLengthValidation();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), "Zebra OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}		
		}
	}
}
