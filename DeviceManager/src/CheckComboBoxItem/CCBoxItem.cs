/*
 * Pairs a display name with an integer value, both settable through the properties or set together
 * by the two-argument constructor; a parameterless instance starts with a null name and a value of
 * 0.
 */
using System.Windows.Forms;

namespace CheckComboBoxItem
{
    #region CheckBoxItem Class

    /// <summary>
    /// Summary description for CCBoxItem.
    /// </summary>
    public class CCBoxItem
    {
        private int val;
        private string name;

        public int Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public override string ToString()
        {
            // For name "A" and value 3 this yields name: 'A', value: 3; a null name prints as
            // empty quotes.
            return string.Format("name: '{0}', value: {1}", name, val);
        }

        public CCBoxItem()
        {
        }

        public CCBoxItem(string name, int val)
        {
            this.name = name;
            this.val = val;
        }
    }
    #endregion
}
