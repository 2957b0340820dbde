/*
 * Sizes a PDF417 symbol from columns, rows and an error correction level. getNarrowWidth and
 * getActualBarCodeHeight both first check rows times columns against the limit for the level, and
 * return 0 when it fails. getActualBarCodeWidth has no check and multiplies whatever narrowWidth
 * the last getNarrowWidth left. Unlike the linear codes, narrowWidth is not clamped to 1..10.
 */
namespace BarCodeDetails
{
    class PDF417:IBarCodeItem
    {
        private int width;
        private int height;
        private string data;
        private int rows;
        private int narrowWidth;
        private int barCodeWidth;
        private int barCodeHeight;
        private int columns;
        private int errorCorrectionLevel;
        private bool printBarCode;

        public PDF417(int width,string data,int height,int rows, int columns,int errorCorrectionLevel)
        {
            this.width = width;
            this.height = height;
            this.data = data;
            this.rows = rows;
            this.columns = columns;
            this.errorCorrectionLevel = errorCorrectionLevel;
        }

        private bool checkErrorCorrectionLevel()
        {
            // Limits: level 2 allows 40, level 3 allows 160, level 4 allows 320 and level 5 allows
            // 863; any other level fails. Example: 10 rows by 5 columns is 50, which fails at
            // level 2 and passes at level 3.
            int codewords = rows * columns;

            switch (errorCorrectionLevel)
            {
                case 2:
                    if (codewords <= 40)
                        return true;
                    return false;

                case 3:
                    if (codewords <= 160)
                        return true;
                    return false;
                case 4:
                    if (codewords <= 320)
                        return true;
                    return false;

                case 5:
                    if (codewords <= 863)
                        return true;
                    return false;
                default:
                    return false;
            }
        }

        public int getNarrowWidth()
        {
            printBarCode = checkErrorCorrectionLevel();
            if (printBarCode)
            {              
                // 17 modules for each column plus four more, plus one. Example: 5 columns give
                // 154, and width 500 gives 3.
                narrowWidth = width / ((columns + 4) * 17 + 1);
                return narrowWidth;
            }
            else
            {
                narrowWidth = 0;
                return narrowWidth;
            }
        }

        public int getActualBarCodeWidth()
        {
            // Example continued: 3 * 154 = 462; before any getNarrowWidth call narrowWidth is 0,
            // so the result is 0.
            barCodeWidth = narrowWidth * ((columns + 4) * 17 + 1);
            return barCodeWidth;
        }

        public int getActualBarCodeHeight()
        {
            printBarCode = checkErrorCorrectionLevel();
            if (printBarCode)
            {
                // The stored height acts as a row height: 4 at 10 rows gives 40.
                barCodeHeight = height * rows;
                return barCodeHeight;
            }
            else
            {
                barCodeHeight = 0;
                return barCodeHeight;
            }
        }
    }
}
