/*
 * Sizes an Interleaved 2 of 5 symbol. It counts the data's digits, rounds the count up to even,
 * and derives a clamped narrow width from 9 modules per digit plus 9. getNarrowWidth must run
 * before the width and height calls, which read the dataLength and narrowWidth it stores.
 */
namespace BarCodeDetails
{
    class I2Of5:IBarCodeItem
    {
        public string data;
        public string validSymbols;
        public int dataLength;
        public int barCodeWidth;
        public int narrowWidth;
        public int width;
        public int height;

        private string validBarCodeI2of5Symbols = "1234567890";

        public I2Of5(int width, string data,int height)
        {
            this.width = width;
            this.data = data;
            this.validSymbols = validBarCodeI2of5Symbols;
            this.height = height;
        }


        public int getNarrowWidth()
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
                    // Reached at the last digit only for a character outside the set, so each one
                    // is subtracted once.
                    if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataLength--;
                }
            }
            // Digits are encoded in pairs, so an odd count is rounded up: 5 digits become 6.
            if (dataLength % 2 != 0)
                dataLength++;
            // Example: 6 digits and width 200 give 200 / 63 = 3 and a printed width of 189.
            narrowWidth = width / ((9 * dataLength) + 9);
          
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * (9 * dataLength + 9);
            return barCodeWidth;
        }

        public int getActualBarCodeHeight()
        {
            // Adds 8 modules plus 5 to the stored height; a narrow width of 3 gives height + 29.
            return height + (8 * narrowWidth) + 5;
        }
    }
}
