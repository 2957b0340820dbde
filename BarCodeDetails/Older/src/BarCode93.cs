/*
 * Code 93 sizing on the character-counting base: 37 fixed modules plus 9 per counted character.
 * Example: width 200 with 4 characters gives 200 / 73 = 2 and a printed width of 146.
 */
namespace BarCodeDetails
{
    class BarCode93 : ACharDependentBarCode, IBarCodeItem
    {
        private string validBarCode93Symbols = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ-.$/+%&'() "; //includes space at the end

        public BarCode93(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.validSymbols = validBarCode93Symbols;
            this.height = height;
        }
        public override int computeNarrowWidth()
        {
            return width / (37 + (9 * dataLength));
        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * (37 + (9 * dataLength));
            return barCodeWidth;
        }
    }
}
