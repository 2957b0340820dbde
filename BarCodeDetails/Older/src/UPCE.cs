/*
 * Sizes a UPC-E symbol at a fixed 58 modules wide; the data is stored but not read. getNarrowWidth
 * must run first, since the width and the banded height both read the narrowWidth it stores.
 */
namespace BarCodeDetails
{
    class UPCE:IBarCodeItem
    {
        private string data;
        private int dataLength;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private int height;
        private string validSymbols = "1234567890";

        public UPCE(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.height = height;
        }

        public int getNarrowWidth()
        {
            // Example: width 600 gives 600 / 58 = 10, a printed width of 580, and height + 77 from
            // the top band; width 700 gives 12, which is clamped to 10.
            narrowWidth = width / 58;
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * 58;
            return barCodeWidth;
        }

        public int getActualBarCodeHeight()
        {

            // Same height bands as UPC-A. Call getNarrowWidth first. The stored height is not
            // changed.
            if (narrowWidth <= 2)
                return height + (8 * narrowWidth) + 5;
            else if (narrowWidth > 2 && narrowWidth < 6)
                return height + 29;
            else if (narrowWidth >= 6 && narrowWidth < 9)
                return height + 53;
            else
                return height + 77;
        }
    }
}
