namespace BarCodeDetails
{
    /// <summary>
    /// EAN-13 and JAN-13 have a fixed 95-module width. The data content is not used.
    /// </summary>
    class EAN13AndJAN13:IBarCodeItem
    {
        private string data;
        private int dataLength;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private string validSymbols = "1234567890";
        private int height;

        public EAN13AndJAN13(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.height = height;
        }

        public int getNarrowWidth()
        {
            // Example: width 400 gives 400 / 95 = 4.
            narrowWidth = width / 95;
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * 95;
            return barCodeWidth;          
         }

        public int getActualBarCodeHeight()
        {
            // For narrow widths of 1 to 2, the added margin scales with the narrow width. From 3
            // up, it is a fixed step per band. The stored height is not changed.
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
