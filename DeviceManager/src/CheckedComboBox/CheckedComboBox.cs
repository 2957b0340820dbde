using System;
using System.Text;
using System.Windows.Forms;

namespace CheckedComboBox
{
    /// <summary>
    /// A combo box whose drop-down is a list of check boxes over its items; its text shows the
    /// checked items' display names joined by ValueSeparator.
    /// </summary>
    public class CheckedComboBox : ComboBox
    {
        private CheckedListBox list = new CheckedListBox();
        private ToolStripDropDown dropDown = new ToolStripDropDown();
        private string valueSeparator = ", ";

        public event ItemCheckEventHandler ItemCheck;

        public CheckedComboBox()
        {
            list.BorderStyle = BorderStyle.None;
            list.ItemCheck += new ItemCheckEventHandler(list_ItemCheck);
            ToolStripControlHost host = new ToolStripControlHost(list);
            host.Padding = Padding.Empty;
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            dropDown.Closed += delegate { OnDropDownClosed(EventArgs.Empty); };
        }

        public string ValueSeparator
        {
            get { return valueSeparator; }
            set { valueSeparator = value; }
        }

        public bool CheckOnClick
        {
            get { return list.CheckOnClick; }
            set { list.CheckOnClick = value; }
        }

        public CheckedListBox.CheckedItemCollection CheckedItems
        {
            get
            {
                SyncItems();
                return list.CheckedItems;
            }
        }

        public void SetItemChecked(int index, bool isChecked)
        {
            SyncItems();
            list.SetItemChecked(index, isChecked);
            UpdateText();
        }

        // The drop-down list holds the combo's own items, with their checks kept.
        private void SyncItems()
        {
            bool same = list.Items.Count == Items.Count;
            for (int i = 0; same && i < Items.Count; i++)
            {
                same = list.Items[i] == Items[i];
            }
            if (same)
            {
                return;
            }
            list.Items.Clear();
            foreach (object item in Items)
            {
                list.Items.Add(item);
            }
            list.DisplayMember = DisplayMember;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            SyncItems();
            list.Width = Width;
            list.Height = Math.Min(list.ItemHeight * Math.Max(Items.Count, 1) + 4, list.ItemHeight * MaxDropDownItems + 4);
            DroppedDown = false;
            dropDown.Show(this, 0, Height);
        }

        private void list_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ItemCheck != null)
            {
                ItemCheck(this, e);
            }
            // The list's own check state changes after this event: the text follows it then.
            BeginInvokeIfCreated(new MethodInvoker(UpdateText));
        }

        private void BeginInvokeIfCreated(MethodInvoker update)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(update);
            }
            else
            {
                update();
            }
        }

        private void UpdateText()
        {
            StringBuilder text = new StringBuilder();
            foreach (object item in list.CheckedItems)
            {
                if (text.Length > 0)
                {
                    text.Append(valueSeparator);
                }
                text.Append(list.GetItemText(item));
            }
            Text = text.ToString();
        }
    }
}
