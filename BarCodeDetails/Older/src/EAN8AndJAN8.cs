/*
 * Sizes an EAN-8 or JAN-8 symbol at a fixed 67 modules wide, so only the requested width matters;
 * the data is stored but not read. getActualBarCodeWidth reads narrowWidth, so getNarrowWidth must
 * come first.
 */
namespace BarCodeDetails
{
    class EAN8AndJAN8:IBarCodeItem
    {
        private string data;
        private int dataLength;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private int height;
        private string validSymbols = "1234567890";

        public EAN8AndJAN8(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.height = height;
        }

        public int getNarrowWidth()
        {
            // Example: width 300 gives 300 / 67 = 4 and a printed width of 268.
            narrowWidth = width / 67;
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }


        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * 67;
            return barCodeWidth;

        }

        public int getActualBarCodeHeight()
        {
            // Returned unchanged, with no margin added as in the other linear codes.
            return height;
        }
    }
}
