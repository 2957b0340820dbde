/*
 * Windows Forms handlers on a test form that drives a POS printer through
 * Microsoft.PointOfService: they start and end transaction printing, enter, print from and leave
 * page mode, release the device, and keep combo-box choices in fields. The form fields
 * objPOSPrinter, currentStation, currentPageModeStation and currentPageModeDir are shared by these
 * handlers, and the combo boxes write the last two fields read here. Each device call first checks
 * ChkPrinterOpen and reports failures through the same three-way error display. The checkbox
 * handlers use transFlag and pagemodeFlag to tell their own programmatic unchecking apart from a
 * user click, because setting Checked in code raises CheckedChanged again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO.Ports;
using Microsoft.PointOfService;

namespace FendaVel
{
	public partial class RALREVEXTest : System.Windows.Forms.Form
	{
		/// <summary>
		/// Ends transaction printing on currentStation by passing Normal, which makes the device
		/// print what was queued since chkTransaction_CheckedChanged started the transaction.
		/// </summary>
		private void btnTransaction_Click(object sender, System.EventArgs e)
		{
			//Initiates or ends a transaction with the PosPrinter.
			//Required Method
			try
			{
				// The wait cursor is set before the open check, so the finally block restores it
				// on every path, including the early return.
				this.Cursor = Cursors.WaitCursor;
				if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				objPOSPrinter.TransactionPrint(currentStation, Microsoft.PointOfService.PrinterTransactionControl.Normal);
				// Re-enables the checkbox that chkTransaction_CheckedChanged disabled when the
				// transaction began. If the box was checked, unchecking it re-enters that handler
				// with transFlag false and Checked false, which makes no device call, so Normal is
				// not sent twice.
				chkTransaction.Enabled = true;
				chkTransaction.Checked = false;

			}
			catch (Exception err)
			{
				// PosControlException goes to RaiseException. Any other error whose message text
				// is exactly the stock reflection-invocation wording gets a list of likely setup
				// causes, and every other error shows its own message. The text comparison is
				// exact, so any other wording goes to the last branch.
				if (err is PosControlException)
					RaiseException((PosControlException)err);
				else
					if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(err.Message.ToString(), "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The checkbox is reset on failure too, so the user can try to start a new
				// transaction.
				chkTransaction.Enabled = true;
				chkTransaction.Checked = false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Stores the barcode text position chosen in the combo box. The item text is upper-cased,
		/// so "above" and "Above" both map to Above, and any text other than ABOVE or BELOW maps to
		/// None. An item must be selected, because SelectedItem is dereferenced directly.
		/// </summary>
		private void cmbBarcodeTextAlignment_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			switch (cmbBarcodeTextAlignment.SelectedItem.ToString().ToUpper())
			{
				case "ABOVE":
					barcodeTxtPosition = BarCodeTextPosition.Above;
					break;
				case "BELOW":
					barcodeTxtPosition = BarCodeTextPosition.Below;
					break;
				default:
					barcodeTxtPosition = BarCodeTextPosition.None;
					break;
			}
		}

		/// <summary>
		/// Releases the claimed printer and returns the controls to their unclaimed state so that
		/// btnClaim can be used again.
		/// </summary>
		private void btnRelease_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				if (!ChkPrinterOpen())
				{
					MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// These two steps run before Release, so if Release throws, the Claim button is
				// still enabled while the checkbox resets below are skipped and the error is
				// shown.
				btnClaim.Enabled = true;
				EnablePrinter();
				//Releases the port and any other resources associated 
				//with the use of the PosPrinter object.
				//Required Method
				objPOSPrinter.Release();
				// Unchecking chkTransaction and chkPageModeOn re-enters their CheckedChanged
				// handlers. With the flags false and the boxes now unchecked, those handlers make
				// no device call, so these lines only reset the UI.
				chkDeviceEnabled.Checked = false;
				chkAsync.Checked = false;
				chkTransaction.Enabled = true;
				chkTransaction.Checked = false;
				chkPageModeOn.Enabled = true;
				chkPageModeOn.Checked = false;
				// The property-setting button stays disabled until a later claim re-enables it
				// elsewhere on the form.
				btnSetProp.Enabled = false;
				sbRALREVEX.Text = ("Printer Released");

			}
			catch (Exception err)
			{
				if (err is PosControlException)
					RaiseException((PosControlException)err);
				else
					if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(err.Message.ToString(), "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Stores the page mode print direction chosen in the combo box, matched
		/// case-insensitively. Unknown text falls back to LeftToRight, the same result as choosing
		/// LEFTTORIGHT, so currentPageModeDir always holds a valid direction.
		/// </summary>
		private void cmbPgDirection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cmbPgDirection.SelectedItem.ToString().ToUpper())
			{
				case "LEFTTORIGHT":
					currentPageModeDir = PageModePrintDirection.LeftToRight;
					break;
				case "RIGHTTOLEFT":
					currentPageModeDir = PageModePrintDirection.RightToLeft;
					break;
				case "TOPTOBOTTOM":
					currentPageModeDir = PageModePrintDirection.TopToBottom;
					break;
				case "BOTTOMTOTOP":
					currentPageModeDir = PageModePrintDirection.BottomToTop;
					break;
				default:
					currentPageModeDir = PageModePrintDirection.LeftToRight;
					break;
			}
		}


		/// <summary>
		/// Accepts only digits and backspace (character code 8). Marking any other key as Handled
		/// stops it reaching the box, so minus signs and decimal points can't be typed and the text
		/// stays non-negative integer digits for Convert.ToInt32.
		/// </summary>
		private void txtPgXpos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
				e.Handled = true;
		}

		private void txtPgYpos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
				e.Handled = true;
		}

		/// <summary>
		/// Clears the error icon set by the page mode validation, then applies the same
		/// digit-and-backspace filter as the other numeric boxes.
		/// </summary>
		private void txtPgWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPress fires before the key is added to the text, so typing the first character
			// into an empty box does not clear the error. The error clears on the next keystroke,
			// because by then the box holds one character.
			if (txtPgWidth.Text.Trim().Length > 0)
				prov.SetError(txtPgWidth, "");

			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
				e.Handled = true;

		}

		private void txtPgHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
				e.Handled = true;
		}

		/// <summary>
		/// Same pattern as txtPgWidth_KeyPress: clears any error on this box once it already holds
		/// text, then drops every key except digits and backspace.
		/// </summary>
		private void txtBarWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (txtBarWidth.Text.Trim().Length > 0)
				prov.SetError(txtBarWidth, "");
			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
				e.Handled = true;
		}

		private void txtBarcodeHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar) == false && e.KeyChar != 8)
				e.Handled = true;
		}

		/// <summary>
		/// Checking the box starts transaction printing on currentStation. transFlag tells a user
		/// change apart from the handler's own resets. When the flag is true, the call only sets it
		/// again and lets the finally block finish the reset.
		/// </summary>
		private void chkTransaction_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Worked trace for a closed printer: the error shows, transFlag becomes true and
				// we return. The finally block then sets Checked false, which re-enters this
				// method. That inner call sees the flag true, takes the else branch, and its
				// finally clears the flag. The outer finally then clears it again, so the box ends
				// unchecked with no device call.
				if (transFlag == false)
				{
					// Checks whether the printer is opened or not and shows an error
					if (!ChkPrinterOpen())
					{
						MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						transFlag = true;
						return;
					}
					if (chkTransaction.Checked)
					{
						// Transaction mode queues output on currentStation until
						// btnTransaction_Click sends Normal. Disabling the box keeps the user from
						// unchecking it mid-transaction. btnTransaction_Click and btnRelease_Click
						// re-enable it.
						objPOSPrinter.TransactionPrint(currentStation, Microsoft.PointOfService.PrinterTransactionControl.Transaction);
						chkTransaction.Enabled = false;
					}
					else if (transFlag == true)
						objPOSPrinter.TransactionPrint(currentStation, Microsoft.PointOfService.PrinterTransactionControl.Normal);
				}
				else
					transFlag = true;
			}
			catch (Exception err)
			{
				// On failure the box is unchecked. This re-enters the handler with transFlag false
				// and Checked false, so no device call is made and the box returns to its idle
				// state.
				chkTransaction.Checked = false;
				if (err is PosControlException)
					RaiseException((PosControlException)err);
				else
					if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(err.Message.ToString(), "Sample OPOS",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Only the early-exit paths set transFlag. This block undoes the user's check for
				// them and leaves the flag false for the next real click.
				if (transFlag == true)
				{
					chkTransaction.Checked = false;
					transFlag = false;
				}
			}
		}

		//Sets the page mode property of the POS Printer Device.
        private void chkPageModeOn_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same re-entry guard as chkTransaction_CheckedChanged, using pagemodeFlag. Each
                // early return below sets the flag so that the finally block unchecks the box
                // without sending anything to the printer.
                if (pagemodeFlag == false)
                {
                    if (!ChkPrinterOpen())
                    {
                        MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        pagemodeFlag = true;
                        return;
                    }
                    if (chkPageModeOn.Checked)
                    {
                        // The six inputs are checked in screen order. The first empty one gets an
                        // error-provider message and focus, and entering page mode is abandoned.
                        // Because the key filters allow only digits, each non-empty box parses
                        // unless its value exceeds Int32.MaxValue. In that case Convert.ToInt32
                        // throws an OverflowException, and the catch block shows the error and
                        // unchecks the box.
                        if (txtPgXpos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgXpos, "Enter Print Area X Position");
                            txtPgXpos.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtPgYpos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgYpos, "Enter Print Area Y Position");
                            txtPgYpos.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtPgWidth.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgWidth, "Enter Print Area Width");
                            txtPgWidth.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtPgHeight.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgHeight, "Enter Print Area height");
                            txtPgHeight.Focus();
                            pagemodeFlag = true;
                            return;
                        }

                        if (txtHorPos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtHorPos, "Enter Page Mode Horizontal Position");
                            txtHorPos.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtVerPos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtVerPos, "Enter Page Mode Vertical Position");
                            txtVerPos.Focus();
                            pagemodeFlag = true;
                            return;
                        }

                        // Station and direction are assigned before the print area and positions.
                        // Example: X 10, Y 20, width 500 and height 300 give Rectangle(10, 20,
                        // 500, 300) as the print area.
                        objPOSPrinter.PageModeStation = currentPageModeStation;
                        objPOSPrinter.PageModePrintDirection = currentPageModeDir;
                        Int32 xpos = Convert.ToInt32(txtPgXpos.Text.Trim());
                        Int32 ypos = Convert.ToInt32(txtPgYpos.Text.Trim());
                        Int32 width = Convert.ToInt32(txtPgWidth.Text.Trim());
                        Int32 height = Convert.ToInt32(txtPgHeight.Text.Trim());
                        Int32 hpos = Convert.ToInt32(txtHorPos.Text.Trim());
                        Int32 vpos = Convert.ToInt32(txtVerPos.Text.Trim());

                        objPOSPrinter.PageModePrintArea = new Rectangle(xpos, ypos, width, height);
                        objPOSPrinter.PageModeHorizontalPosition = hpos;
                        objPOSPrinter.PageModeVerticalPosition = vpos;
                        objPOSPrinter.PageModePrintDirection = currentPageModeDir;

                        // Enters page mode on the device. The box is disabled so that page mode is
                        // left only through btnPageModeNormal_Click or btnPageModeCancel_Click,
                        // which re-enable it.
                        objPOSPrinter.PageModePrint(PageModePrintControl.PageMode);
                        chkPageModeOn.Enabled = false;
                        sbRALREVEX.Text = "Sample OPOS - Page Mode ";
                    }
                    else if (pagemodeFlag == true)
                        objPOSPrinter.PageModePrint(PageModePrintControl.Cancel);
                }
                else
                    pagemodeFlag = true;
            }
            catch (Exception err)
            {
                // Unchecking here re-enters the handler with pagemodeFlag false and the box
                // unchecked, which sends nothing, so a failed entry into page mode leaves the box
                // idle.
                chkPageModeOn.Checked = false;
                if (err is PosControlException)
                    RaiseException((PosControlException)err);
                else
                    if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(err.Message.ToString(), "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Reached after every exit. The box is unchecked only when an early return set
                // pagemodeFlag, and the flag is then cleared so that the next user click is
                // handled normally.
                if (pagemodeFlag == true)
                {
                    chkPageModeOn.Checked = false;
                    pagemodeFlag = false;
                }
            }
        }

        /// <summary>
        /// Runs the same validate-and-enter-page-mode steps as chkPageModeOn_CheckedChanged, driven
        /// by the current checkbox state. Unlike that handler, it has no finally block and its
        /// catch does not uncheck the box. An early return therefore leaves pagemodeFlag true, and
        /// the next CheckedChanged call then takes only its else branch before its own finally
        /// clears the flag.
        /// </summary>
        private void SetPageModeProperty()
        {
            try
            {
                if (pagemodeFlag == false)
                {
                    if (!ChkPrinterOpen())
                    {
                        MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        pagemodeFlag = true;
                        return;
                    }
                    // Nothing is sent to the device unless the box is already checked. When it is
                    // checked, the same six fields must be filled in, in the same order.
                    if (chkPageModeOn.Checked)
                    {
                        if (txtPgXpos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgXpos, "Enter Print Area X Position");
                            txtPgXpos.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtPgYpos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgYpos, "Enter Print Area Y Position");
                            txtPgYpos.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtPgWidth.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgWidth, "Enter Print Area Width");
                            txtPgWidth.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtPgHeight.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtPgHeight, "Enter Print Area height");
                            txtPgHeight.Focus();
                            pagemodeFlag = true;
                            return;
                        }

                        if (txtHorPos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtHorPos, "Enter Page Mode Horizontal Position");
                            txtHorPos.Focus();
                            pagemodeFlag = true;
                            return;
                        }
                        if (txtVerPos.Text.Trim().Length == 0)
                        {
                            prov.SetError(txtVerPos, "Enter Page Mode Vertical Position");
                            txtVerPos.Focus();
                            pagemodeFlag = true;
                            return;
                        }

                        // Same property order as in the checkbox handler: station and direction,
                        // then area and positions, then PageModePrint with PageMode. After this
                        // the box is disabled until page mode is ended.
                        objPOSPrinter.PageModeStation = currentPageModeStation;
                        objPOSPrinter.PageModePrintDirection = currentPageModeDir;
                        Int32 xpos = Convert.ToInt32(txtPgXpos.Text.Trim());
                        Int32 ypos = Convert.ToInt32(txtPgYpos.Text.Trim());
                        Int32 width = Convert.ToInt32(txtPgWidth.Text.Trim());
                        Int32 height = Convert.ToInt32(txtPgHeight.Text.Trim());
                        Int32 hpos = Convert.ToInt32(txtHorPos.Text.Trim());
                        Int32 vpos = Convert.ToInt32(txtVerPos.Text.Trim());

                        objPOSPrinter.PageModePrintArea = new Rectangle(xpos, ypos, width, height);
                        objPOSPrinter.PageModeHorizontalPosition = hpos;
                        objPOSPrinter.PageModeVerticalPosition = vpos;
                        objPOSPrinter.PageModePrintDirection = currentPageModeDir;

                        objPOSPrinter.PageModePrint(PageModePrintControl.PageMode);
                        chkPageModeOn.Enabled = false;
                        sbRALREVEX.Text = "Sample OPOS - Page Mode ";
                    }
                    else if (pagemodeFlag == true)
                        objPOSPrinter.PageModePrint(PageModePrintControl.Cancel);
                }
                else
                    pagemodeFlag = true;
            }
            catch (Exception err)
            {
                if (err is PosControlException)
                    RaiseException((PosControlException)err);
                else
                    if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(err.Message.ToString(), "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints the page mode buffer and returns the printer to line mode, as the status text
        /// shows, then re-enables the page mode checkbox.
        /// </summary>
        private void btnPageModeNormal_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This check runs before the wait cursor is set, so on this path the cursor never
                // changes. Unchecking the box here re-enters chkPageModeOn_CheckedChanged with
                // pagemodeFlag false, which shows the same not-opened message again before
                // reverting the box.
                if (!ChkPrinterOpen())
                {
                    MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    chkPageModeOn.Checked = false;
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                // Only the four print-area boxes are validated. The horizontal and vertical
                // position boxes are parsed below without a check, so an empty one makes
                // Convert.ToInt32 throw a FormatException, and the generic branch of the catch
                // shows that error.
                if (txtPgXpos.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgXpos, "Enter Print Area X Position");
                    txtPrintData.Focus();
                    return;
                }
                if (txtPgYpos.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgYpos, "Enter Print Area Y Position");
                    txtPrintData.Focus();
                    return;
                }
                if (txtPgWidth.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgWidth, "Enter Print Area Width");
                    txtPgWidth.Focus();
                    return;
                }
                if (txtPgHeight.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgHeight, "Enter Print Area height");
                    txtPrintData.Focus();
                    return;
                }
                // Print area, positions and direction are re-sent from the current inputs before
                // printing, so edits made while in page mode take effect for this print.
                objPOSPrinter.PageModeStation = currentPageModeStation;
                Int32 xpos = Convert.ToInt32(txtPgXpos.Text.Trim());
                Int32 ypos = Convert.ToInt32(txtPgYpos.Text.Trim());
                Int32 width = Convert.ToInt32(txtPgWidth.Text.Trim());
                Int32 height = Convert.ToInt32(txtPgHeight.Text.Trim());
                Int32 hpos = Convert.ToInt32(txtHorPos.Text.Trim());
                Int32 vpos = Convert.ToInt32(txtVerPos.Text.Trim());

                objPOSPrinter.PageModePrintArea = new Rectangle(xpos, ypos, width, height);
                objPOSPrinter.PageModeHorizontalPosition = hpos;
                objPOSPrinter.PageModeVerticalPosition = vpos;
                objPOSPrinter.PageModePrintDirection = currentPageModeDir;

                // After printing, unchecking the box re-enters chkPageModeOn_CheckedChanged with
                // pagemodeFlag false and Checked false, which makes no device call, so the printer
                // receives only this Normal request.
                objPOSPrinter.PageModePrint(PageModePrintControl.Normal);
                chkPageModeOn.Checked = false;
                chkPageModeOn.Enabled = true;
                sbRALREVEX.Text = "Sample OPOS - Line Mode";
            }
            catch (Exception err)
            {
                if (err is PosControlException)
                    RaiseException((PosControlException)err);
                else
                    if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(err.Message.ToString(), "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Prints the page mode buffer with PrintSave and changes neither the checkbox nor the
        /// status text, so the form stays in page mode and the same page can be printed again.
        /// </summary>
        private void btnPageModePrintSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!ChkPrinterOpen())
                {
                    MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    chkPageModeOn.Checked = false;
                    return;
                }
                // Same four-field validation as btnPageModeNormal_Click. The position boxes are
                // again parsed without a check, so empty ones throw a FormatException that reaches
                // the catch.
                if (txtPgXpos.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgXpos, "Enter Print Area X Position");
                    txtPrintData.Focus();
                    return;
                }
                if (txtPgYpos.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgYpos, "Enter Print Area Y Position");
                    txtPrintData.Focus();
                    return;
                }
                if (txtPgWidth.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgWidth, "Enter Print Area Width");
                    txtPgWidth.Focus();
                    return;
                }
                if (txtPgHeight.Text.Trim().Length == 0)
                {
                    prov.SetError(txtPgHeight, "Enter Print Area height");
                    txtPrintData.Focus();
                    return;
                }
                // The stored station, the parsed area and positions, and the current direction are
                // set before every print. Example: X 0, Y 0, width 400 and height 200 with
                // positions 5 and 5 give Rectangle(0, 0, 400, 200), with printing starting at 5,
                // 5.
                objPOSPrinter.PageModeStation = currentPageModeStation;
                Int32 xpos = Convert.ToInt32(txtPgXpos.Text.Trim());
                Int32 ypos = Convert.ToInt32(txtPgYpos.Text.Trim());
                Int32 width = Convert.ToInt32(txtPgWidth.Text.Trim());
                Int32 height = Convert.ToInt32(txtPgHeight.Text.Trim());
                Int32 hpos = Convert.ToInt32(txtHorPos.Text.Trim());
                Int32 vpos = Convert.ToInt32(txtVerPos.Text.Trim());

                objPOSPrinter.PageModePrintArea = new Rectangle(xpos, ypos, width, height);
                objPOSPrinter.PageModeHorizontalPosition = hpos;
                objPOSPrinter.PageModeVerticalPosition = vpos;
                objPOSPrinter.PageModePrintDirection = currentPageModeDir;

                objPOSPrinter.PageModePrint(PageModePrintControl.PrintSave);
            }
            catch (Exception err)
            {
                if (err is PosControlException)
                    RaiseException((PosControlException)err);
                else
                    if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(err.Message.ToString(), "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Discards page mode data with Cancel and returns to line mode. Only the station is set,
        /// so the area and position boxes may be empty here.
        /// </summary>
        private void btnPageModeCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!ChkPrinterOpen())
                {
                    MessageBox.Show("OPOS Printer not opened", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    chkPageModeOn.Checked = false;
                    return;
                }
                objPOSPrinter.PageModeStation = currentPageModeStation;
                objPOSPrinter.PageModePrint(PageModePrintControl.Cancel);
                // With pagemodeFlag false, unchecking re-enters chkPageModeOn_CheckedChanged,
                // which sends nothing because the box is now unchecked. Re-enabling the box then
                // lets the user enter page mode again.
                chkPageModeOn.Checked = false;
                chkPageModeOn.Enabled = true;
                sbRALREVEX.Text = "Sample OPOS - Line Mode";

            }
            catch (Exception err)
            {
                // The box is also unchecked when Cancel fails, so the form shows line mode whether
                // or not the device accepted the request.
                chkPageModeOn.Checked = false;
                if (err is PosControlException)
                    RaiseException((PosControlException)err);
                else
                    if (err.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(err.Message.ToString(), "Sample OPOS",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		 		/// <summary>
		 		/// Passes the newly chosen printer name to the device object, but only while the
		 		/// printer is open and PrnMgrEnable is checked. The property is found by name on
		 		/// the object's runtime type, so the call compiles against any printer object. When
		 		/// that type has no public PrnLogicalName property, GetProperty returns null and
		 		/// nothing happens. The null third argument to SetValue means the property is not
		 		/// indexed.
		 		/// </summary>
		 		private void cmbPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ChkPrinterOpen() && PrnMgrEnable.Checked)
			{
                System.Reflection.PropertyInfo myPropinfo = objPOSPrinter.GetType().GetProperty("PrnLogicalName");

				if (myPropinfo != null)
					myPropinfo.SetValue(objPOSPrinter, cmbPrinter.SelectedItem.ToString(), null);
			}
		}

    }
}
