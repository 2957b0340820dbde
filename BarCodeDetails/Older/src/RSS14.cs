/*
 * Sizes an RSS-14 symbol as 96 modules wide and 33 high, scaled by a magnification derived from
 * the requested width. getNarrowWidth counts digits, replaces magnification with width / 96, and
 * returns 0 for 14 or more digits. The width and height calls overwrite the width and height
 * fields with the printed sizes, so a later getNarrowWidth works from the printed width.
 */
namespace BarCodeDetails
{
    class RSS14:IBarCodeItem
    {
        private int width;
        private string data;
        private int magnification;
        private int height;
        private int narrowWidth;
        private string validSymbols = "0123456789";
        private int dataLength;

        public RSS14(int width, string data, int magnification)
        {
            this.width = width;
            this.data = data;
            this.magnification = magnification;
        }

        private int getMagnification()
        {
            magnification = width / 96;
            return magnification;
        }

        public int getNarrowWidth()
        {
            checkValidChar();
            getMagnification();
            if (dataLength >= 14)
                narrowWidth = 0;
            else
                narrowWidth = magnification;
            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            // Yields 0 when getNarrowWidth rejected the data.
            width = 96 * narrowWidth;
            return width; 
        }

        public int getActualBarCodeHeight()
        {
            // Uses magnification even when getNarrowWidth returned 0, and uses the constructor's
            // value if getNarrowWidth has not run. Example: width 300 gives magnification 3, a
            // printed width of 288 and a height of 99.
            height = 33 * magnification;
            return height;
        }

        private void checkValidChar()
        {
            dataLength = data.Length;
            for (int i = 0; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= validSymbols.Length - 1; j++)
                {
                    char currentValidSymbol = validSymbols[j];
                    if (currentChar == currentValidSymbol)
                        break;
                    if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataLength--;
                }
            }
        }
    }
}
