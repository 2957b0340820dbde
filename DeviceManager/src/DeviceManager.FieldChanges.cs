/*
 * These are the form's change and click handlers for the device configuration screen. Most field
 * handlers clear the error marker on the edited control, blank the shared error label and enable
 * Cancel. btnCancel_Click reloads the stored values and disables Cancel again. The media mode
 * handler rewrites the label size boxes by converting them to dots and back, then rebuilds the
 * operation mode list and the notify checkbox from the service object name, the cutter checkbox
 * and the kiosk flag. The cutter and notify handlers keep the string fields isCutterEquipped and
 * notifyTearOff ("Yes"/"No") in step with the checkboxes, and the Next/Previous buttons move
 * between tab pages.
 */
namespace DeviceManager
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO.Ports;
	using Microsoft.Win32;
	using System.Net.Sockets;
	using System.Net.NetworkInformation;
	using System.Security.Principal;
	using CustomInstaller;

	public partial class DeviceManager : System.Windows.Forms.Form
	{
        /// <summary>
        /// Clears only this control's error marker and the shared message label, then enables
        /// Cancel so the change can be reverted. The other single-field handlers below follow the
        /// same three steps for their own control.
        /// </summary>
        private void cmbParity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbParity, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any exception from the UI updates is shown in a modal error box whose caption
                // includes the version field. The handler then returns normally, so the form keeps
                // whatever changes were made before the throw.
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbFlowCtrl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbFlowCtrl, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the markers on both the IP address box and the DNS name box, so editing either
        /// one also removes an error shown on the other. cmbIPAddress_TextChanged does the same
        /// from the IP side.
        /// </summary>
        private void txtDNSName_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbIPAddress, string.Empty);
                dmErrorProvider.SetError(txtDNSName, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selecting from the IP list clears only the IP marker. Typed text goes through
        /// cmbIPAddress_TextChanged, which also clears the DNS name marker.
        /// </summary>
        private void cmbIPAddress_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbIPAddress, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbParallelPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbParallelPortName, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtParOutBufSize_TextChanged(object sender, EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(txtParOutBufSize, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtDarkness_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(txtDarkness, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbMediaType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbMediaType, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reacts to a new media mode. Continuous zeroes and locks the label length and top offset
        /// and offers only the rewind operation. Any other mode first loads defaults, then rewrites
        /// the label boxes through a dots round trip and fills in missing length or top values from
        /// the printer readers. It then offers the standard operation list. After either branch,
        /// the operation list and notify checkbox are adjusted for the service object and cutter
        /// state, and the kiosk override is applied last.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Starts as the logical name. It is later replaced by "cpcl" or "zpl" from the
                // printer language, and that replacement is what the default top offset lookup
                // receives.
                string stringPrinterNames;
                // The caption is reset on every mode change, so only Variable Continuous ends with
                // a different caption.
                lblLength.Text = "Label Height";
                // Both sides are upper-cased and trimmed, so " continuous " matches. The whole
                // string is compared, so "Variable Continuous" does not match and takes the else
                // branch.
                if (cmbMode.Text.ToUpper().Trim() == "Continuous".ToUpper().Trim())
                {
                    txtLabelLength.Enabled = false;
                    // The text is set to zero before the boxes are disabled, so a length or top
                    // value from an earlier mode is not kept for Continuous.
                    txtLabelHomeTop.Text = "0";
                    txtLabelLength.Text = "0";
                    txtLabelHomeTop.Enabled = false;
                    cmbOperationMode.Items.Clear();
                    cmbOperationMode.Items.Add(operationRewind);
                    // The list holds a single item here, so index 0 is always valid.
                    cmbOperationMode.SelectedIndex = 0;

                }
                else
                {
                    txtLabelLength.Enabled = true;
                    txtLabelHomeTop.Enabled = true;
                    // The defaults are loaded into this object, and the same object is used
                    // further down to read the default top offset.
                    RALREVEXDeviceconfig objVariable = new RALREVEXDeviceconfig();
                    int value;
                    value = objVariable.LoadXml(defaultvalues);
                    // A negative result from LoadXml is treated as a load failure and leads to
                    // TerminateApplication.
                    if (value < 0)
                    {
                        TerminateApplication();
                    }
                    stringPrinterNames = txtLogicalName.Text.ToString();
                    // These fields take a copy of the box text before either conversion pass
                    // overwrites the boxes. The forward pass reads these copies, and the checks
                    // further down test the copies, not the rewritten boxes.
                    units = cmbUnits.Text.ToString().Trim();
                    labelLength = txtLabelLength.Text.ToString().Trim();
                    lHomeTop = txtLabelHomeTop.Text.ToString().Trim();
                    lHomeLeft = txtLabelHomeLeft.Text.ToString().Trim();
                    pageWidth = txtPageWidth.Text.ToString().Trim();
                    if (cmbMode.Text.ToUpper().Trim() == "Variable Continuous".ToUpper().Trim())
                    {
                        lblLength.Text = "Max Print Length";
                    }
                    // The unit conversion only runs if a length or top offset was entered. When
                    // both are empty, the boxes keep their text, and so does the dots-to-unit pass
                    // below.
                    if (labelLength != string.Empty || lHomeTop != string.Empty)
                    {
                        // Re-selects the unit entry by its exact, case-sensitive text: index 0 is
                        // Cm, 1 Dots, 2 Inches and 3 Mm. Text matching none of these leaves the
                        // current selection as it is.
                        if (units.Length > 0)
                        {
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
                        }
                        else
                        {
                            // An empty unit falls back to index 0, which is Cm.
                            cmbUnits.SelectedIndex = 0;
                        }


                        cmbUnits.SelectedItem.ToString().Trim();
                        // Empty copies become "0" so that Convert.ToDecimal below gets numeric
                        // text. Non-numeric text, such as "abc", still throws; the handler then
                        // stops in the catch, with any boxes already rewritten keeping their new
                        // text.
                        if (labelLength.Length == 0)
                        {
                            labelLength = "0";
                        }
                        if (lHomeTop.Length == 0)
                        {
                            lHomeTop = "0";
                        }
                        if (lHomeLeft.Length == 0)
                        {
                            lHomeLeft = "0";
                        }
                        if (pageWidth.Length == 0)
                        {
                            pageWidth = "0";
                        }
                        // The factors are 80 dots per cm, 8 per mm, 200 per inch and 1 for dots.
                        // The result is written back into the same boxes as dot values for the
                        // reverse pass to read.
                        switch (cmbUnits.SelectedIndex)
                        {
                            case 0: // cm to dots
                                // Decimal multiplication keeps the input's scale. For example,
                                // "1.50" cm gives 1.50 * 80 = 120.00, so the box shows "120.00"
                                // until the reverse pass turns it back into "1.5".
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) * 80);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) * 80);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) * 80);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) * 80);
                                break;
                            case 1:// dots to dots
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) * 1);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) * 1);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) * 1);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) * 1);
                                break;
                            case 2:// inch to dots
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) * 200);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) * 200);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) * 200);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) * 200);
                                break;
                            case 3:// mm to dots
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(labelLength) * 8);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(lHomeTop) * 8);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(lHomeLeft) * 8);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(pageWidth) * 8);
                                break;

                        }
                    }

                    // Converts the dot values back into the selected unit. These factors are the
                    // reciprocals of the ones above: 1/80 = 0.0125 cm, 1/200 = 0.005 inch and 1/8
                    // = 0.125 mm. For example, 200 dots becomes 2.5 cm. This pass uses double,
                    // while the forward pass and the Dots case use decimal, so the displayed text
                    // can differ slightly in formatting or rounding.
                    // It runs only when the pass above did: otherwise the boxes still hold unit
                    // values, or nothing.
                    if (labelLength != string.Empty || lHomeTop != string.Empty)
                    {
                        // This uses the same SelectedIndex as the forward pass, so each box
                        // returns to the unit it started in, and the net effect is a reformatted
                        // copy of the original value.
                        switch (cmbUnits.SelectedIndex)
                        {
                            case 0:	// dots to cm
                                // This throws if the box text is not numeric.
                                txtLabelLength.Text = Convert.ToString(Convert.ToDouble(txtLabelLength.Text) * 0.0125);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDouble(txtLabelHomeTop.Text) * 0.0125);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDouble(txtLabelHomeLeft.Text) * 0.0125);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDouble(txtPageWidth.Text) * 0.0125);
                                break;
                            case 1:	// dots to dots
                                // Dots stay in decimal, so "150" comes back unchanged as "150".
                                txtLabelLength.Text = Convert.ToString(Convert.ToDecimal(txtLabelLength.Text) * 1);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeTop.Text) * 1);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDecimal(txtLabelHomeLeft.Text) * 1);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDecimal(txtPageWidth.Text) * 1);

                                break;
                            case 2:	// dots to inch
                                txtLabelLength.Text = Convert.ToString(Convert.ToDouble(txtLabelLength.Text) * 0.005);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDouble(txtLabelHomeTop.Text) * 0.005);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDouble(txtLabelHomeLeft.Text) * 0.005);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDouble(txtPageWidth.Text) * 0.005);

                                break;
                            case 3:	// dots to mm
                                txtLabelLength.Text = Convert.ToString(Convert.ToDouble(txtLabelLength.Text) * 0.125);
                                txtLabelHomeTop.Text = Convert.ToString(Convert.ToDouble(txtLabelHomeTop.Text) * 0.125);
                                txtLabelHomeLeft.Text = Convert.ToString(Convert.ToDouble(txtLabelHomeLeft.Text) * 0.125);
                                txtPageWidth.Text = Convert.ToString(Convert.ToDouble(txtPageWidth.Text) * 0.125);

                                break;

                        }
                    }

                    // Runs when either copy is empty or exactly "0". Text such as "0.0" does not
                    // count as zero here. An empty copy reaches this point only when both were
                    // empty, because otherwise the first pass already replaced empties with "0".
                    if ((labelLength.Trim().Length == 0) || (labelLength == "0") || (lHomeTop.Trim().Length == 0) || (lHomeTop == "0"))
                    {
                        if (cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
                        {

                            // Only the length needs a fallback here. The printer language is
                            // looked up from the device name and decides the "cpcl"/"zpl" key.
                            if ((labelLength == "0") || (labelLength.Trim().Length == 0))
                            {
                                // code will loaded from mapping file
                                string printerName;
                                string printerLanguage;
                                printerName = cmbDeviceName.Text.ToString();
                                printerLanguage = objReadPrinterNames.GetPrinterLanguage(printerName);
                                // The comparison is case- and space-insensitive. Any language
                                // other than constCPCLPrinter, including an empty one, is treated
                                // as "zpl".
                                if (printerLanguage.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                                {
                                    stringPrinterNames = "cpcl";
                                }
                                else
                                {
                                    stringPrinterNames = "zpl";
                                }
                                // The fallback length is read by device name from
                                // objReadPrinterNames. It is stored in the labelLength field only;
                                // the text boxes keep the text the conversion passes left in them.
                                labelLength = objReadPrinterNames.ReadProperty(cmbDeviceName.Text, constLabelLength);
                            }
                         }
                        if (cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
                        {
                             
                            // The top offset fallback comes from the defaults loaded into
                            // objVariable, keyed by the language string chosen just above.
                            if ((lHomeTop == "0") || (lHomeTop.Trim().Length == 0))
                            {
                                // code will loaded from default file
                                string printerName1;
                                string printerLanguage1;
                                printerName1 = cmbDeviceName.Text.ToString();
                                printerLanguage1 = objReadPrinterNames.GetPrinterLanguage(printerName1);
                                if (printerLanguage1.ToUpper().Trim() == constCPCLPrinter.ToUpper().Trim())
                                {
                                    stringPrinterNames = "cpcl";
                                }
                                else
                                {
                                    stringPrinterNames = "zpl";
                                }
                                // As with the length, the value read here updates only the
                                // lHomeTop field and not txtLabelHomeTop.
                                lHomeTop = objVariable.ReadProperty(stringPrinterNames, constLabelHomeTop);
                            }
                        }
                        // Restores the unit selection from the saved unit text with the same
                        // mapping as above. Unrecognised text again leaves the selection
                        // unchanged.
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
                    }
                    // Fill operation Mode Drop down box values
                    cmbOperationMode.Items.Clear();
                    // This is the standard list for every non-continuous mode, with Tear Off at
                    // index 0, so Tear Off becomes the selected operation.
                    cmbOperationMode.Items.Add("Tear Off".Trim());
                    cmbOperationMode.Items.Add("Rewind".Trim());
                    cmbOperationMode.Items.Add("Peel Off".Trim());
                    cmbOperationMode.Items.Add("Applicator".Trim());
                    cmbOperationMode.SelectedIndex = 0;

                }
                // The notify option is hidden for "ZPLSO" and for the constZPLPrinter name, both
                // compared case-insensitively, and notifyTearOff is forced to "No" so a hidden box
                // cannot leave it at "Yes".
                if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim() || serviceObjectName.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim())
                {
                    chkNotify.Visible = false;
                    chkNotify.Enabled = false;
                    notifyTearOff = "No";
                    if (chkIsCutterEquipped.Checked)
                    {
                        // This test is case-sensitive, unlike the upper-cased mode comparisons
                        // elsewhere in this handler. With a cutter, Cutter is placed first, so it
                        // becomes the selected operation.
                        if (cmbMode.Text == "Continuous")
                        {
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Cutter".Trim());
                            cmbOperationMode.Items.Add("Rewind".Trim());
                            cmbOperationMode.SelectedIndex = 0;
                        }
                        else
                        {
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Cutter".Trim());
                            cmbOperationMode.Items.Add("Tear Off".Trim());
                            cmbOperationMode.Items.Add("Rewind".Trim());
                            cmbOperationMode.Items.Add("Peel Off".Trim());
                            cmbOperationMode.Items.Add("Applicator".Trim());
                            cmbOperationMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // Removing an item that is not in the list does nothing. The list is never
                        // empty at this point, because both mode branches above filled it, so
                        // index 0 can always be selected.
                        cmbOperationMode.Items.Remove("Cutter".Trim());
                        cmbOperationMode.SelectedIndex = 0;
                    }
                }
                else
                {
                    // For other service objects, the notify box is usable only in a non-continuous
                    // mode with Tear Off selected and a cutter fitted. Since the non-continuous
                    // branch just selected Tear Off, the cutter checkbox normally decides the
                    // outcome for those modes.
                    if ((cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim()) && (cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim()))
                    {
                        if (chkIsCutterEquipped.Checked)
                        {
                            chkNotify.Visible = true;
                            chkNotify.Enabled = true;
                        }
                        else
                        {
                            chkNotify.Visible = true;
                            // Unchecking the box before disabling it keeps it consistent with
                            // notifyTearOff being set to "No".
                            chkNotify.Checked = false;
                            chkNotify.Enabled = false;
                            notifyTearOff = "No";
                        }
                    }
                    else
                    {
                        chkNotify.Visible = true;
                        chkNotify.Checked = false;
                        chkNotify.Enabled = false;
                        notifyTearOff = "No";
                    }
                }
                // The kiosk flag overrides any list built above, leaving operationKiosk as the
                // only operation.
                if (flagKiosk)
                {
                    cmbOperationMode.Items.Clear();
                    cmbOperationMode.Items.Add(operationKiosk);
                    cmbOperationMode.SelectedIndex = 0;
                }
                // The mode's error marker is cleared only after all the rebuilding has succeeded.
                // An exception earlier in the handler leaves the marker and message in place.
                dmErrorProvider.SetError(cmbMode, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A checkbox has no error marker to clear, so this only enables Cancel.
        /// </summary>
        private void chkOrientation_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        private void chkMirrorImage_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reverts the form by reloading the configuration values, then moves focus to the device
        /// tree and hides all error markers.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblErrorMsg.Text = string.Empty;
                LoadXMLConfigurationValues();
                tvListDevice.Focus();
                HideErrorProvider();
                // Cancel is disabled last. If the reload sets any control handled in this class,
                // that control's change handler re-enables Cancel, and this line turns it off
                // again.
                btnCancel.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnNextGeneral_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Tab 1 is reached from the general page's Next and the configuration page's
                // Previous. Tab 0 and tab 2 are its neighbours. Each move also hides error
                // markers.
                this.tabctrlMain.SelectedIndex = 1;
                HideErrorProvider();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPreviousCommunication_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.tabctrlMain.SelectedIndex = 0;
                HideErrorProvider();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnNextCommunication_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.tabctrlMain.SelectedIndex = 2;
                HideErrorProvider();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnPreviousConfiguration_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.tabctrlMain.SelectedIndex = 1;
                HideErrorProvider();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Entering the selected printer list clears the usbSearching flag. This handler does
        /// nothing else.
        /// </summary>
        private void lstSelectedPrinter_Enter(object sender, System.EventArgs e)
        {
            try
            {
                usbSearching = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirrors txtDNSName_TextChanged: typing in the IP box clears the markers on both address
        /// controls.
        /// </summary>
        private void cmbIPAddress_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(cmbIPAddress, string.Empty);
                dmErrorProvider.SetError(txtDNSName, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the operation list when the cutter box changes. Only "ZPLSO" gets the Cutter
        /// entry here, while the CheckStateChanged handler also accepts constZPLPrinter. A
        /// two-state checkbox raises CheckedChanged and then CheckStateChanged, so if both handlers
        /// are attached, the list left by the second one is what the user sees.
        /// </summary>
        private void chkIsCutterEquipped_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnCancel.Enabled = true;
                if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
                {
                    chkNotify.Visible = false;
                    chkNotify.Enabled = false;
                    notifyTearOff = "No";
                    // With a cutter, Cutter is offered first and selected: Continuous gets Cutter
                    // and rewind, and other modes add Tear Off, Peel Off and Applicator.
                    if (chkIsCutterEquipped.Checked)
                    {
                        if (cmbMode.Text.ToUpper().Trim() == "Continuous".ToUpper().Trim())
                        {
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Cutter");
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.SelectedIndex = 0;
                        }
                        else
                        {
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Cutter");
                            cmbOperationMode.Items.Add("Tear Off");
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.Items.Add("Peel Off");
                            cmbOperationMode.Items.Add("Applicator");
                            cmbOperationMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        cmbOperationMode.Items.Remove("Cutter");
                        cmbOperationMode.SelectedIndex = 0;
                    }
                }
                else
                {
                    // For other service objects, isCutterEquipped follows the checkbox. A cutter
                    // in a non-continuous mode enables notify and offers the four standard
                    // operations without a Cutter entry, while Continuous offers only rewind, with
                    // notify turned off.
                    if (chkIsCutterEquipped.Checked)
                    {
                        if (cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim())
                        {
                            isCutterEquipped = "Yes";
                            chkNotify.Visible = true;
                            chkNotify.Enabled = true;
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Tear Off");
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.Items.Add("Peel Off");
                            cmbOperationMode.Items.Add("Applicator");
                            cmbOperationMode.SelectedIndex = 0;
                        }
                        else
                        {
                            isCutterEquipped = "Yes";
                            chkNotify.Visible = true;
                            chkNotify.Checked = false;
                            chkNotify.Enabled = false;
                            notifyTearOff = "No";
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        // Without a cutter the operation list is left unchanged. Only the notify
                        // box is turned off and notifyTearOff set to "No".
                        isCutterEquipped = "No";
                        chkNotify.Visible = true;
                        chkNotify.Checked = false;
                        chkNotify.Enabled = false;
                        notifyTearOff = "No";
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkIsCutterEquipped_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnCancel.Enabled = true;
                // Unlike the CheckedChanged handler, this accepts both "ZPLSO" and
                // constZPLPrinter, and the mode test below is case-sensitive.
                if ((serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim()) || (serviceObjectName.ToUpper().Trim() == constZPLPrinter.ToUpper().Trim()))
                {
                    chkNotify.Visible = false;
                    chkNotify.Enabled = false;
                    notifyTearOff = "No";
                    if (chkIsCutterEquipped.Checked)
                    {
                        if (cmbMode.Text == "Continuous")
                        {
                            cmbOperationMode.Items.Clear();

                            cmbOperationMode.Items.Add("Cutter");
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.SelectedIndex = 0;
                        }
                        else
                        {
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Cutter");
                            cmbOperationMode.Items.Add("Tear Off");
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.Items.Add("Peel Off");
                            cmbOperationMode.Items.Add("Applicator");
                            cmbOperationMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        cmbOperationMode.Items.Remove("Cutter");
                        cmbOperationMode.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (chkIsCutterEquipped.Checked)
                    {
                        // Here notify is enabled only when Tear Off is the current operation, not
                        // merely when the mode is non-continuous.
                        if ((cmbMode.Text.ToUpper().Trim() != "Continuous".ToUpper().Trim()) && (cmbOperationMode.Text.ToUpper().Trim() == "Tear Off".ToUpper().Trim()))
                        {
                            isCutterEquipped = "Yes";
                            chkNotify.Visible = true;
                            chkNotify.Enabled = true;
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add("Tear Off");
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.Items.Add("Peel Off");
                            cmbOperationMode.Items.Add("Applicator");
                            cmbOperationMode.SelectedIndex = 0;
                        }
                        else
                        {
                            // This branch leaves chkNotify.Visible unchanged, while the
                            // CheckedChanged handler's matching branch sets it to true.
                            isCutterEquipped = "Yes";
                            chkNotify.Checked = false;
                            chkNotify.Enabled = false;
                            notifyTearOff = "No";
                            cmbOperationMode.Items.Clear();
                            cmbOperationMode.Items.Add(operationRewind);
                            cmbOperationMode.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        isCutterEquipped = "No";
                        chkNotify.Visible = true;
                        chkNotify.Checked = false;
                        chkNotify.Enabled = false;
                        notifyTearOff = "No";
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps the checkbox to "Yes"/"No" in notifyTearOff and enables Cancel. Unchecking the box
        /// programmatically elsewhere in this class also runs this, so the field stays in step.
        /// </summary>
        private void chkNotify_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnCancel.Enabled = true;
                if (chkNotify.Checked == false)
                {
                    notifyTearOff = "No";
                }
                else
                {
                    notifyTearOff = "Yes";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets notifyTearOff the same way but without enabling Cancel or catching exceptions.
        /// </summary>
        private void chkNotify_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (chkNotify.Checked == false)
            {
                notifyTearOff = "No";
            }
            else
            {
                notifyTearOff = "Yes";
            }
        }

        private void txtPollingInterval_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                dmErrorProvider.SetError(txtPollingInterval, string.Empty);
                lblErrorMsg.Text = string.Empty;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Filters keys typed into the polling interval box. Digits and backspace (8) pass through,
        /// and the range is not checked here. Each rejected key also shows the configuration tab
        /// and refocuses the box.
        /// </summary>
        private void txtPollingInterval_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {

                // A space (32) is swallowed silently, without an error message.
                if (e.KeyChar == (char)32)
                {
                    e.Handled = true;
                    this.tabctrlMain.SelectedIndex = 2;
                    this.txtPollingInterval.Focus();
                    btnCancel.Enabled = true;
                    return;
                }

                // Any other key, for example '-' or '.', is swallowed and an error message quoting
                // the control's Minimum and Maximum is shown, so negative or fractional values
                // cannot be typed.
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                {
                    e.Handled = true;
                    this.tabctrlMain.SelectedIndex = 2;
                    string strError = "Polling Interval range should be between " + txtPollingInterval.Minimum.ToString() + " and " + txtPollingInterval.Maximum.ToString();
                    dmErrorProvider.SetError(txtPollingInterval, strError);
                    lblErrorMsg.Text = strError;
                    this.txtPollingInterval.Focus();
                    btnCancel.Enabled = true;
                    return;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both branches store "On" or "Off" in enableAuditLog from the checkbox and enable Cancel,
        /// whatever the service object name.
        /// </summary>
        private void chkEnableAuditLog_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (serviceObjectName.ToUpper().Trim() == "ZPLSO".ToUpper().Trim())
                {
                    btnCancel.Enabled = true;
                    if (chkEnableAuditLog.Checked == true)
                    {
                        enableAuditLog = "On";
                    }
                    else
                    {
                        enableAuditLog = "Off";
                    }
                }
                else
                {

                    btnCancel.Enabled = true;
                    if (chkEnableAuditLog.Checked == true)
                    {
                        enableAuditLog = "On";
                    }
                    else
                    {
                        enableAuditLog = "Off";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Added for Font Configuration starts here---------------------
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Clears the markers on every font field before validating, so only errors from this
            // attempt remain. Nothing is saved unless ValidateFont returns true, in which case
            // DoFontSave runs.
            try
            {

                dmErrorProvider.SetError(txtFontName, string.Empty);
                // The character set marker is cleared only when the selected printer model equals
                // constZPLPrinter. If no model is selected, SelectedItem is null and this throws
                // into the catch before validation runs.
                if ((cmbPrinterModel.SelectedItem.ToString() == constZPLPrinter))
                    dmErrorProvider.SetError(chkCmbCharacterSet, string.Empty);
                dmErrorProvider.SetError(txtFontHeight, string.Empty);
                dmErrorProvider.SetError(txtFontWidth, string.Empty);
                dmErrorProvider.SetError(txtFontSize, string.Empty);
                dmErrorProvider.SetError(txtLineHeight, string.Empty);
                dmErrorProvider.SetError(txtCharWidth, string.Empty);
                dmErrorProvider.SetError(txtInterGap, string.Empty);
                lblErrorMsg.Text = string.Empty;
                if (ValidateFont() == false)
                {
                    return;
                }
                else
                {
                    DoFontSave();
                }
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Northwind OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	} 
}
