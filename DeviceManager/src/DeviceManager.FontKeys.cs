/*
 * Handles keyboard, focus-leave and check events for the device manager form's font and
 * character-set fields. Pressing Enter in any of the font text boxes moves focus to the next
 * control. Leaving the wall-compensation box runs its validation. Checking or unchecking a
 * character set rewrites the combo box text as a list of the checked names, ordered by each item's
 * Value. The character-set handlers share the form's error provider and error label and clear both
 * on each change. Every handler reports any exception in an error message box whose title includes
 * the form's version.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Security.Permissions;

namespace DeviceManager
{
    public partial class DeviceManager : System.Windows.Forms.Form
    {
        private void txtWallCompensation_Leave(object sender, EventArgs e)
        {
            try
            {
                // Validation runs when focus leaves the box; an exception it throws is shown in a
                // message box instead of escaping the event handler.
                WallCompensationValidation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Fabrikam OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtFontName_KeyDown(object sender, KeyEventArgs e)
        {
            // A key value of 13 is the Enter key, which advances focus as Tab would; the six other
            // font text boxes below repeat this same handler.
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void txtFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void txtFontHeight_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void txtFontWidth_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void txtLineHeight_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void txtInterGap_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void txtCharWidth_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue.ToString())
            {
                case "13":
                    ProcessTabKey(true);
                    break;
                default:
                    break;
            }
        }

        private void ccb_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                StringBuilder sb = new StringBuilder("Items checked: ");

                // Appends each checked item's name followed by the separator, so the builder ends
                // with one separator too many.
                foreach (CheckComboBoxItem.CCBoxItem t in chkCmbCharacterSet.CheckedItems)
                {
                    sb.Append(t.Name).Append(chkCmbCharacterSet.ValueSeparator);
                }

                // Removes that final separator; the fixed prefix keeps the builder long enough for
                // this Remove even when nothing is checked.
                sb.Remove(sb.Length - (chkCmbCharacterSet.ValueSeparator.Length), chkCmbCharacterSet.ValueSeparator.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Fabrikam OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ccb_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // Any check change clears the previous error on the character-set box before the
                // text is rebuilt.
                dmErrorProvider.SetError(chkCmbCharacterSet, string.Empty);
                lblErrorMsg.Text = string.Empty;

                CheckComboBoxItem.CCBoxItem ClickedItem = this.chkCmbCharacterSet.Items[e.Index] as CheckComboBoxItem.CCBoxItem;
                StringBuilder Enclosure = new StringBuilder();
                // Replace stays true until the clicked item has been placed just before the first
                // checked item with a larger Value, which keeps the names in Value order.
                bool Replace = true;
                foreach (CheckComboBoxItem.CCBoxItem item in this.chkCmbCharacterSet.CheckedItems)
                {
                    if (item.Value > ClickedItem.Value)
                    {
                        if (Replace)
                        {
                            if (e.NewValue.ToString().ToUpper() == "CHECKED")
                                Enclosure.Append(ClickedItem.Name).Append(chkCmbCharacterSet.ValueSeparator);
                            else
                            {
                                // When unchecking, the clicked name is removed both with and
                                // without its trailing separator, so it is dropped wherever it
                                // sits in the list.
                                Enclosure.Replace(ClickedItem.Name + chkCmbCharacterSet.ValueSeparator, "");
                                Enclosure.Replace(ClickedItem.Name, "");
                            }
                            Replace = false;
                        }
                    }
                    Enclosure.Append(item.Name).Append(chkCmbCharacterSet.ValueSeparator);
                }
                if (Replace)
                {
                    Enclosure.Append(ClickedItem.Name);
                }
                if (e.NewValue.ToString().ToUpper() == "UNCHECKED")
                {
                    if (Replace)
                    {
                        Enclosure.Replace(ClickedItem.Name + chkCmbCharacterSet.ValueSeparator, "");
                        Enclosure.Replace(ClickedItem.Name, "");
                    }
                }

                // With checked items A (Value 1) and C (Value 3) and a separator of ",", checking
                // B (Value 2) builds "A,B,C,", which this trims to "A,B,C". When the builder is
                // empty, LastIndexOf returns -1, which equals Length - 1, so the Length check is
                // what prevents the Remove.
                if (Enclosure.ToString().LastIndexOf(",") == Enclosure.ToString().Length - 1 && Enclosure.Length > 0)
                {
                    Enclosure.Remove(Enclosure.ToString().Length - 1, 1);
                }
                this.chkCmbCharacterSet.Text = Enclosure.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Fabrikam OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkCmbCharacterSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the selection clears the error shown for the character-set box and
                // empties the error label.
                dmErrorProvider.SetError(chkCmbCharacterSet, string.Empty);
                lblErrorMsg.Text = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Fabrikam OPOS Device Manager " + version, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
