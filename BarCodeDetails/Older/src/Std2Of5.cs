/*
 * Standard 2 of 5 sizing on the character-counting base: 14 modules per counted digit plus 9.
 * Example: 5 digits and width 300 give 300 / 79 = 3 and a printed width of 237.
 */
namespace BarCodeDetails
{
    class Std2Of5:ACharDependentBarCode,IBarCodeItem
    {
        private string validBarCodeStd2of5Symbols = "1234567890";

        public Std2Of5(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.validSymbols = validBarCodeStd2of5Symbols;
            this.height = height;
        }

        public override int computeNarrowWidth()
        {
            return width / ((14 * dataLength) + 9);
        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * (14 * dataLength + 9);
            return barCodeWidth;
        }
    }
}
