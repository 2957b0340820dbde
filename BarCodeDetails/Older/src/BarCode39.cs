/*
 * Code 39 sizing on the character-counting base: each counted character, plus two more, takes 16
 * modules. Example: width 320 with 3 valid characters gives 320 / 80 = 4 and a printed width of
 * 320.
 */
namespace BarCodeDetails
{
    class BarCode39:ACharDependentBarCode,IBarCodeItem
    {
        private string validBarCode39Symbols = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

        public BarCode39(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.validSymbols = validBarCode39Symbols;
            this.height = height;
        }
        public override int computeNarrowWidth()
        {
            return width / (16 * (dataLength + 2));
        }

        public int getActualBarCodeWidth()
        {
            barCodeWidth = 16 * narrowWidth * (dataLength + 2);
            return barCodeWidth;
        }
    }
}
