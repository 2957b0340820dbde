/*
 * Event handlers for the device-manager form. They convert four label-geometry text boxes between
 * units, filter keystrokes in the DNS and Label Home boxes, clear error marks and enable Cancel
 * when a setting changes, adjust the tear-off notify check box, decide when Apply is enabled as
 * tabs are visited, and confirm closing. The unit handler works in two stages: it scales values
 * from the previous unit into dots, then from dots into the unit now selected, using the fields
 * units and tempValue to remember the previous unit. The Label Home key-press handlers set
 * flagPressed, which makes the unit handler re-read the boxes and adopt the selected unit. The tab
 * handler sets the general, communication and config flags, and Apply is decided only once all
 * three are true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Security.Permissions;
using Microsoft.Win32;
namespace DeviceManager
{
    public partial class DeviceManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rescales Label Length, Page Width and the two Label Home values when the unit selection
        /// changes. It first works out the source unit from this.units, or from tempValue when that
        /// is empty. It converts the four box texts into dots, rounds them with ForRoundOff, then
        /// converts them to the unit at the new SelectedIndex. Judging by the factors used, index 0
        /// is treated as Cm, 1 as Dots, 2 as Inches and 3 as Mm. Afterwards it stores the shown
        /// values and refreshes the unit captions for the next change.
        /// </summary>
        private void cmbUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Counts every call. The else branch below reads the new selection into rate only
                // once this count reaches 2.
                unitChangeCount++;
                string rate = string.Empty;
                string units = string.Empty;
                // A unit change clears any earlier error on the combo and the shared message
                // label, and counts as an edit, so Cancel is enabled.
                dmErrorProvider.SetError(this.cmbUnits, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
                // Compares the Apply caption ignoring case and surrounding spaces. In Update mode
                // the source unit is taken straight from this.units.
                if (this.btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim())
                {
                    // The source unit for the conversion is the one stored before this change.
                    // this.units is then moved to the new selection, so the next call converts
                    // from it.
                    units = this.units.Trim();
                    labelLengthEntry = labelLength.ToString().Trim();
                    pageWidthEntry = pageWidth.ToString().Trim();
                    labelHomeLeftEntry = lHomeLeft.ToString().Trim();
                    labelHomeTopEntry = lHomeTop.ToString().Trim();
                    rate = this.cmbUnits.Text.ToString().Trim();
                    this.units = rate;
                    // These reads replace the stored values just loaded, so the conversion always
                    // starts from what the boxes show now.
                    labelLengthEntry = this.txtLabelLength.Text.ToString();
                    pageWidthEntry = this.txtPageWidth.Text.ToString();
                    labelHomeLeftEntry = this.txtLabelHomeLeft.Text.ToString();
                    labelHomeTopEntry = this.txtLabelHomeTop.Text.ToString();
                    this.units = rate;
                }
                else
                {
                    // Outside Update mode, an empty this.units falls back to tempValue, which the
                    // end of this method sets to the unit last shown.
                    units = this.units;
                    if (units.Trim().Length == 0)
                    {
                        units = tempValue;
                    }
                    // Until the counter reaches 2, rate stays empty, so this.units is cleared
                    // below and the next call takes its source unit from tempValue. An empty
                    // selection text becomes Cm.
                    if (unitChangeCount >= 2)
                    {
                        rate = this.cmbUnits.Text.ToString().Trim();
                        if (rate.Trim().Length == 0) rate = "Cm";
                    }
                    labelLengthEntry = this.txtLabelLength.Text.ToString();
                    pageWidthEntry = this.txtPageWidth.Text.ToString();
                    labelHomeLeftEntry = this.txtLabelHomeLeft.Text.ToString();
                    labelHomeTopEntry = this.txtLabelHomeTop.Text.ToString();
                    this.units = rate;
                }
                // flagPressed is set by the Label Home key-press handlers. Once it is set, the
                // boxes are re-read and this.units follows the selected unit, whichever branch ran
                // above.
                if (flagPressed == true)
                {
                    labelLengthEntry = this.txtLabelLength.Text.ToString();
                    pageWidthEntry = this.txtPageWidth.Text.ToString();
                    labelHomeLeftEntry = this.txtLabelHomeLeft.Text.ToString();
                    labelHomeTopEntry = this.txtLabelHomeTop.Text.ToString();
                    rate = this.cmbUnits.Text.ToString().Trim();
                    this.units = rate;
                }
                // A box holding only a decimal point would make Convert.ToDecimal throw
                // FormatException, so it is treated as zero.
                if (labelLengthEntry == ".") labelLengthEntry = "0.0";
                if (pageWidthEntry == ".") pageWidthEntry = "0.0";
                if (labelHomeLeftEntry == ".") labelHomeLeftEntry = "0.0";
                if (labelHomeTopEntry == ".") labelHomeTopEntry = "0.0";
                // Conversion runs only when a unit is selected and none of the four boxes is
                // empty. Otherwise the texts are left as typed and are only stored further down.
                if ((this.cmbUnits.SelectedIndex >= 0) && (this.txtLabelLength.Text != string.Empty) && (this.txtPageWidth.Text != string.Empty) && (this.txtLabelHomeLeft.Text.ToString() != string.Empty) && (this.txtLabelHomeTop.Text.ToString() != string.Empty))
                {
                    // First stage: scale from the source unit into dots and mark units as Dots.
                    // With these factors, 2.5 Cm, 1 Inch and 25 Mm all become 200 dots. A source
                    // already in Dots passes through unchanged, and any other unit text skips both
                    // stages.
                    if (units == "Cm")
                    {
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) * 80);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) * 80);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) * 80);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) * 80);
                        units = "Dots";
                    }
                    else if (units == "Inches")
                    {
                        // An inch is scaled by 200 and a centimetre by 80, so these factors treat
                        // one inch as 2.5 cm, which matches the 2.5 factors used later.
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) * 200);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) * 200);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) * 200);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) * 200);
                        units = "Dots";
                    }
                    else if (units == "Mm")
                    {
                        txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) * 8);
                        txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) * 8);
                        txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) * 8);
                        txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) * 8);
                        units = "Dots";
                    }
                    // The dot values are rounded through ForRoundOff. These rounded strings, not
                    // the box texts, are the input of the second stage.
                    labelLengthEntry = Convert.ToString(ForRoundOff(this.txtLabelLength.Text));
                    pageWidthEntry = Convert.ToString(ForRoundOff(this.txtPageWidth.Text));
                    labelHomeLeftEntry = Convert.ToString(ForRoundOff(this.txtLabelHomeLeft.Text));
                    labelHomeTopEntry = Convert.ToString(ForRoundOff(this.txtLabelHomeTop.Text));
                    if (units == "Cm")
                    {
                        switch (this.cmbUnits.SelectedIndex)
                        {
                            case 0:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry));
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry));
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry));
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry));
                                break;
                            case 1:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToInt32(labelLengthEntry) * 80);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToInt32(pageWidthEntry) * 80);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToInt32(labelHomeLeftEntry) * 80);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToInt32(labelHomeTopEntry) * 80);
                                break;
                            case 2:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDouble(labelLengthEntry) * 2.5);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDouble(pageWidthEntry) * 2.5);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDouble(labelHomeLeftEntry) * 2.5);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDouble(labelHomeTopEntry) * 2.5);
                                break;
                            case 3:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) / 10);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) / 10);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) / 10);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) / 10);
                                break;
                        }
                    }
                    else if (units.ToUpper().Trim() == "Dots".ToUpper().Trim())
                    {
                        // Second stage, from dots to the selected index. Tracing 200 dots: index 0
                        // gives 200 / 80 = 2.5, index 1 keeps 200, index 2 gives 200 / 200 = 1,
                        // and index 3 gives 200 / 8 = 25. Index 1 goes through Convert.ToInt32, so
                        // the rounded text must parse as a whole number or a FormatException is
                        // raised.
                        switch (this.cmbUnits.SelectedIndex)
                        {
                            case 0:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) / 80);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) / 80);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) / 80);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) / 80);
                                break;
                            case 1:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToInt32(labelLengthEntry));
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToInt32(pageWidthEntry));
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToInt32(labelHomeLeftEntry));
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToInt32(labelHomeTopEntry));
                                break;
                            case 2:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) / 200);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) / 200);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) / 200);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) / 200);
                                break;
                            case 3:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) / 8);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) / 8);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) / 8);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) / 8);
                                break;
                        }
                    }
                    else if (units.ToUpper().Trim() == "Inches".ToUpper().Trim())
                    {
                        switch (this.cmbUnits.SelectedIndex)
                        {
                            case 0:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDouble(labelLengthEntry) / 2.5);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDouble(pageWidthEntry) / 2.5);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDouble(labelHomeLeftEntry) / 2.5);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDouble(labelHomeTopEntry) / 2.5);
                                break;
                            case 1:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToInt32(labelLengthEntry) * 200);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToInt32(pageWidthEntry) * 200);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToInt32(labelHomeLeftEntry) * 200);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToInt32(labelHomeTopEntry) * 200);
                                break;
                            case 2:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry));
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry));
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry));
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry));
                                break;
                            case 3:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) * 25);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) * 25);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) * 25);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) * 25);
                                break;
                        }
                    }
                    else if (units.ToUpper().Trim() == "Mm".ToUpper().Trim())
                    {
                        switch (this.cmbUnits.SelectedIndex)
                        {
                            case 0:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) * 10);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) * 10);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) * 10);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) * 10);
                                break;
                            case 1:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToInt32(labelLengthEntry) * 8);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToInt32(pageWidthEntry) * 8);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToInt32(labelHomeLeftEntry) * 8);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToInt32(labelHomeTopEntry) * 8);
                                break;
                            case 2:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry) / 25);
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry) / 25);
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry) / 25);
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry) / 25);
                                break;
                            case 3:
                                this.txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLengthEntry));
                                this.txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidthEntry));
                                this.txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(labelHomeLeftEntry));
                                this.txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(labelHomeTopEntry));
                                break;
                        }
                    }
                }
                // The shown values are stored in labelLength, pageWidth, lHomeLeft and lHomeTop
                // whether or not a conversion ran. The Update branch reads them first on a later
                // call.
                labelLength = this.txtLabelLength.Text.ToString();
                pageWidth = this.txtPageWidth.Text.ToString();
                lHomeLeft = this.txtLabelHomeLeft.Text.ToString();
                lHomeTop = this.txtLabelHomeTop.Text.ToString();
                // Each unit caption beside the four boxes shows the selected unit name in lower
                // case.
                this.lblLabelHomeLeftUnit.Text = this.cmbUnits.Text.ToLower().ToString();
                this.lblLabelHomeTopUnit.Text = this.cmbUnits.Text.ToLower().ToString();
                this.lblLabellengthUnit.Text = this.cmbUnits.Text.ToLower().ToString();
                this.lblPageWidthUnit.Text = this.cmbUnits.Text.ToLower().ToString();
                string device = cmbDeviceName.Text.ToString();
                objReadPrinterNames.GetPrinterLanguage(device);
                int printSpeed = Convert.ToInt32(this.cmbPrintSpeed.SelectedIndex.ToString());
                // tempValue remembers the unit now shown. It is the fallback source unit when
                // this.units is empty on the next change.
                this.tempValue = this.cmbUnits.Text.ToString().Trim();
            }
            catch (Exception msg)
            {
                // Any failure lands here, such as a FormatException from a non-numeric box. Boxes
                // already rewritten before the failure keep their new text.
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Allows letters, digits, backspace (char 8), '.' and '-' only. Any other key is swallowed, and
        /// the Communication tab (index 1) is brought forward with an error message.
        /// </summary>
        private void txtDNSName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // char.IsLetter and char.IsDigit accept Unicode letters and digits, not only ASCII
                // ones; (char)8 is backspace.
                if ((!(char.IsLetter(e.KeyChar))) && (!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)8) && (e.KeyChar != '.') && (e.KeyChar != '-'))
                {
                    // Setting Handled keeps the rejected character out of the text. Focus returns
                    // to the DNS box after the message is set.
                    e.Handled = true;
                    this.tabctrlMain.SelectedIndex = 1;
                    dmErrorProvider.SetError(this.txtLabelLength, "Invalid DNS Name");
                    lblErrorMsg.Text = "Invalid DNS Name";
                    this.txtDNSName.Focus();
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Keeps the tree selection and the second toolbar button in step with mouse clicks.
        /// </summary>
        private void tvListDevice_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // A right click selects the node under the pointer. Over empty space GetNodeAt
                    // returns null, which leaves no node selected.
                    tvListDevice.SelectedNode = tvListDevice.GetNodeAt(e.X, e.Y);
                }
                if (tvListDevice.SelectedNode == null)
                {
                    // With no node selected, the toolbar button at index 1 is disabled. Nothing in
                    // this handler turns it back on.
                    tbPOSPrinter.Buttons[1].Enabled = false;
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Asks for confirmation before the form closes. Any answer other than Yes sets e.Cancel so
        /// the form stays open. Yes disposes the form from inside the Closing event.
        /// </summary>
        private void DeviceManager_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are you sure you want to exit Zebra OPOS Device Manager " + version + "?", "Zebra OPOS Device Manager " + version, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else Dispose();
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Filters keys typed into the Label Home (Left) box. With index 0, 2 or 3 selected,
        /// digits, backspace and one decimal point are allowed. With index 1 selected, digits,
        /// backspace and '.' pass, with no limit on the number of points. Any other key is dropped,
        /// tab index 2 is brought forward and focus returns to the box.
        /// </summary>
        private void txtLabelHomeLeft_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                int occurences = 0;
                string testString = string.Empty;
                if (txtLabelHomeLeft.Text != string.Empty)
                {
                    testString = txtLabelHomeLeft.Text;
                    // Counts decimal points by how much shorter the text gets when they are
                    // removed. For "12.5" this gives 4 - 3 = 1, so a further '.' is refused.
                    occurences = testString.Length - testString.Replace(".", string.Empty).Length;
                }
                // Set on every key, accepted or not, so the next unit change re-reads the boxes.
                this.flagPressed = true;
                if ((cmbUnits.SelectedIndex == 0) || (cmbUnits.SelectedIndex == 2) || (cmbUnits.SelectedIndex == 3))
                {
                    if ((!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                        this.tabctrlMain.SelectedIndex = 2;
                        txtLabelHomeLeft.Focus();
                    }
                    else
                    {
                        // A second point also gets an error-provider mark and a message. A
                        // non-numeric key is only dropped, with no message.
                        if ((occurences >= 1) && (e.KeyChar == '.'))
                        {
                            e.Handled = true;
                            this.tabctrlMain.SelectedIndex = 2;
                            dmErrorProvider.SetError(this.txtLabelHomeLeft, "Invalid Label Home (Left)");
                            lblErrorMsg.Text = "Invalid Label Home (Left)";
                            txtLabelHomeLeft.Focus();
                        }
                    }
                }
                else if (cmbUnits.SelectedIndex == 1)
                {
                    if ((!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                        this.tabctrlMain.SelectedIndex = 2;
                        txtLabelHomeLeft.Focus();
                    }
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same filtering as the Left box, except that with index 1 selected only digits and
        /// backspace pass, so no decimal point can be typed for that unit.
        /// </summary>
        private void txtLabelHomeTop_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                int occurences = 0;
                string testString = string.Empty;
                if (txtLabelHomeTop.Text != string.Empty)
                {
                    testString = txtLabelHomeTop.Text;
                    occurences = testString.Length - testString.Replace(".", string.Empty).Length;
                }
                this.flagPressed = true;
                if ((cmbUnits.SelectedIndex == 0) || (cmbUnits.SelectedIndex == 2) || (cmbUnits.SelectedIndex == 3))
                {
                    if ((!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                        this.tabctrlMain.SelectedIndex = 2;
                        txtLabelHomeTop.Focus();
                    }
                    else
                    {
                        // The dot count taken before the key arrives decides whether this '.'
                        // would be the second one.
                        if ((occurences >= 1) && (e.KeyChar == '.'))
                        {
                            e.Handled = true;
                            this.tabctrlMain.SelectedIndex = 2;
                            dmErrorProvider.SetError(this.txtLabelHomeTop, "Invalid Label Home (Top)");
                            lblErrorMsg.Text = "Invalid Label Home (Top)";
                            txtLabelHomeTop.Focus();
                        }
                    }
                }
                else if (cmbUnits.SelectedIndex == 1)
                {
                    if ((!(char.IsDigit(e.KeyChar))) && (e.KeyChar != (char)8))
                    {
                        e.Handled = true;
                        this.tabctrlMain.SelectedIndex = 2;
                        txtLabelHomeTop.Focus();
                    }
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reloads the form's property values whenever another device is picked. A
        /// FileNotFoundException from LoadValues is ignored without any message; every other
        /// exception is shown.
        /// </summary>
        private void cmbDeviceName_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                LoadValues(); //load propertyy values on change in combo selection 
            }
            catch (Exception msg)
            {
                if (msg is FileNotFoundException)
                {
                }
                else
                {
                    MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Toggling this check box counts as an edit and only enables Cancel. The orientation
        /// handler below does the same.
        /// </summary>
        private void chkMirrorImage_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnCancel.Enabled = true;
        }
        private void chkOrientation_CheckedChanged(object sender, System.EventArgs e)
        {
            this.btnCancel.Enabled = true;
        }
        /// <summary>
        /// Decides whether the tear-off notify check box can be used. For the ZPL service object,
        /// matched either as "ZPLSO" or as constZPLPrinter, it is hidden. Otherwise it is enabled
        /// only when the mode is not Continuous, the operation mode is Tear Off and a cutter is
        /// marked as fitted. In every other case it is shown unchecked and disabled.
        /// </summary>
        private void cmbOperationMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Both sides are upper-cased and trimmed, so case and surrounding spaces do not
                // affect the match.
                if ((serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim()) || (serviceObjectName.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim()))
                {
                    this.chkNotify.Visible = false;
                    this.chkNotify.Enabled = false;
                    notifyTearOff = "No";
                }
                else
                {
                    if ((cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim()) && (cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim()))
                    {
                        // When the box becomes enabled, its checked state and notifyTearOff are
                        // left as they were.
                        if (chkIsCutterEquipped.Checked == true)
                        {
                            this.chkNotify.Visible = true;
                            this.chkNotify.Enabled = true;
                        }
                        else
                        {
                            // notifyTearOff is forced to "No" whenever the box cannot be used, so
                            // an earlier tick does not carry over.
                            this.chkNotify.Visible = true;
                            this.chkNotify.Checked = false;
                            this.chkNotify.Enabled = false;
                            notifyTearOff = "No";
                        }
                    }
                    else
                    {
                        this.chkNotify.Visible = true;
                        this.chkNotify.Checked = false;
                        this.chkNotify.Enabled = false;
                        notifyTearOff = "No";
                    }
                }
                // After the check box is updated, the combo's error mark and the message label are
                // cleared and Cancel is enabled, whichever branch ran.
                dmErrorProvider.SetError(this.cmbOperationMode, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Editing the box clears its own error mark and the message label and enables Cancel. The
        /// Page Width and Label Home (Left) handlers follow the same pattern for their boxes.
        /// </summary>
        private void txtLabelHomeTop_TextChanged(object sender, EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.txtLabelHomeTop, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtPageWidth_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.txtPageWidth, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtLabelHomeLeft_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.txtLabelHomeLeft, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// A new print speed counts as an edit; only the speed combo's error mark is cleared.
        /// </summary>
        private void cmbPrintSpeed_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.cmbPrintSpeed, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs on every tab switch. It clears the error text and marks, moves focus to the device
        /// tree, and records the visited tab in general, communication or config. For tabs 1 and 2
        /// it names the selected node in that tab's caption label. Apply is disabled whenever the
        /// selected node is the Zebra OPOS Printer, ZPL or CPCL node.
        /// </summary>
        private void tabctrlMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                lblErrorMsg.Text = string.Empty;
                HideErrorProvider();
                this.tvListDevice.Focus();
                // This handler only sets the three flags to true; none of them is cleared here.
                if (tabctrlMain.SelectedIndex == 0) general = true;
                if (tabctrlMain.SelectedIndex == 1)
                {
                    communication = true;
                    // With no node selected, reading SelectedNode.Text throws
                    // NullReferenceException, which the catch below reports in a message box.
                    if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim())
                    {
                        lblCommInterface.Text = "Current node is Zebra OPOS Printer";
                        btnApply.Enabled = false;
                    }
                    else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                    {
                        lblCommInterface.Text = "Current node is ZPL";
                        btnApply.Enabled = false;
                    }
                    else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                    {
                        lblCommInterface.Text = "Current node is CPCL";
                        btnApply.Enabled = false;
                    }
                    else
                    {
                        // For any other node the caption uses the logical-name box, and Apply is
                        // left as it is.
                        lblCommInterface.Text = "Current node is " + txtLogicalName.Text;
                    }
                }
                if (tabctrlMain.SelectedIndex == 2)
                {
                    config = true;
                    if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim())
                    {
                        lblConfigSettings.Text = "Current node is Zebra OPOS Printer";
                        btnApply.Enabled = false;
                    }
                    else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                    {
                        lblConfigSettings.Text = "Current node is ZPL";
                        btnApply.Enabled = false;
                    }
                    else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                    {
                        lblConfigSettings.Text = "Current node is CPCL";
                        btnApply.Enabled = false;
                    }
                    else
                    {
                        lblConfigSettings.Text = "Current node is " + txtLogicalName.Text;
                    }
                }
                // Runs only once all three tabs have been visited. In Update mode the three group
                // nodes again disable Apply, and a device node leaves it unchanged. In any other
                // mode Apply is enabled whatever node is selected.
                if ((general == true) && (communication == true) && (config == true))
                {
                    if (btnApply.Text.ToUpper().Trim() == "Update".ToUpper().Trim())
                    {
                        if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == "Zebra OPOS Printer".ToUpper().Trim())
                        {
                            lblConfigSettings.Text = "Current node is Zebra OPOS Printer";
                            btnApply.Enabled = false;
                        }
                        else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                        {
                            lblConfigSettings.Text = "Current node is ZPL";
                            btnApply.Enabled = false;
                        }
                        else if (tvListDevice.SelectedNode.Text.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                        {
                            lblConfigSettings.Text = "Current node is CPCL";
                            btnApply.Enabled = false;
                        }
                    }
                    else
                    {
                        btnApply.Enabled = true;
                    }
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Each serial-setting combo (port, bits per second, data bits, stop bits) clears only its
        /// own error mark and the message label, then enables Cancel.
        /// </summary>
        private void cmbPortName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.cmbPortName, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cmbBitsPerSec_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.cmbBitsPerSec, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cmbDataBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.cmbDataBits, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cmbStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(this.cmbStopBits, string.Empty);
                lblErrorMsg.Text = string.Empty;
                this.btnCancel.Enabled = true;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString(),
                        "Zebra OPOS Device Manager " + version,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
