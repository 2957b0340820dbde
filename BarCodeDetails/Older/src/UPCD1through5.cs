/*
 * Sizes a UPC-D symbol whose total module count depends on how many digits its extension holds.
 * getNarrowWidth counts the digits in dataExtension. More than two selects 151.5 modules and
 * otherwise 124.5, kept doubled as 303 and 249 and divided by 2. The width and height calls read
 * the count and narrowWidth it leaves.
 */
namespace BarCodeDetails
{
    class UPCD1through5:IBarCodeItem
    {
        private string data;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private string dataExtension;
        private int dataExtensionLength;
        private int height;
        private string validSymbols = "1234567890";

        public UPCD1through5(int width, string data, string dataExtension,int height)
        {
            this.width = width;
            this.data = data;
            this.dataExtension = dataExtension;
            this.height = height;
        }

        public int getNarrowWidth()
        {
            // Only the extension is counted, not the main data. A null extension throws
            // NullReferenceException.
            dataExtensionLength = dataExtension.Length;
            for (int i = 0; i <= dataExtension.Length - 1; i++)
            {
                char currentChar = dataExtension[i];
                for (int j = 0; j <= validSymbols.Length - 1; j++)
                {
                    char currentValidSymbol = validSymbols[j];
                    if (currentChar == currentValidSymbol)
                        break;
                    if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataExtensionLength--;
                }
            }
            // Example: extension "12345" and width 500 give 1000 / 303 = 3.
            if (dataExtensionLength > 2)
                narrowWidth = (2 * width) / 303;
            else
                narrowWidth = (2 * width) / 249;
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            // Example continued: 3 * 303 / 2 = 454, with the half module dropped by integer
            // division.
            if (dataExtensionLength > 2)
                barCodeWidth = narrowWidth * 303 / 2;
            else
                barCodeWidth = narrowWidth * 249 / 2;
            return barCodeWidth;

        }

        public int getActualBarCodeHeight()
        {
            // Same height bands as UPC-A, added to the stored height.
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
