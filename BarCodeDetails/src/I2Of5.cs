using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a I2OF5 (Interleaved 2 of 5) barcode
    /// </summary>
    class I2Of5 : IBarCodeItem
    {
        #region Class Variables
        public String data;
        public String validSymbols; 
        private String validBarCodeI2of5Symbols = "1234567890";
        public int dataLength;
        public int barCodeWidth;
        public int narrowWidth;
        public int width;
        public int height;
        private bool interpretationLineOn;
        private bool interpretationLineAbove;
        private int xOffset;
        private int yOffset;
        #endregion


       

        /// <summary>
        /// Construcotr for I2OF5 barcodes
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public I2Of5(int width,
                    String data,
                    int height,
                    bool interpretationLineOn,
                    bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            validSymbols = validBarCodeI2of5Symbols;
            this.height = height;
            this.interpretationLineOn = interpretationLineOn;
            this.interpretationLineAbove = interpretationLineAbove;

        }

        /// <summary>
        /// Method to determine and return narrowWidth.
        /// </summary>
        /// <returns></returns>
        public int getNarrowWidth()
        {
            // Counts only the digits in data; every other character is subtracted.
            dataLength = data.Length; 

            for (int i = 0; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < validSymbols.Length; j++)
                {
                    char validChar = validSymbols[j]; 

                    if (dataChar == validChar)
                    {
                        break;
                    }
                    else if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataLength = dataLength - 1;
                }

            }

            // Interleaved 2 of 5 encodes digits in pairs, so an odd count is rounded up. For
            // example, 5 digits are counted as 6.
            if (dataLength % 2 != 0)
                dataLength = dataLength + 1;

            // 9 per digit plus 9. For example, 6 digits give 63, so width 200 gives 3 and an
            // actual width of 189.
            narrowWidth = width / (9 * dataLength + 9);

            if (narrowWidth < 1)
                narrowWidth = 1;

            if (narrowWidth > 10)
                narrowWidth = 10;

            return narrowWidth;
        }

        /// <summary>
        /// Gets the actual BarCodeWidth
        /// </summary>
        /// <returns>the actual BarCodeWidth</returns>
        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * (9 * dataLength + 9);
            return barCodeWidth;
        }

        /// <summary>
        /// Gets the actual BarCodeHeight.
        /// </summary>
        /// <returns>the actual BarcodeHeight</returns>
        public int getActualBarCodeHeight()
        {
            // Adds the text height 8 * narrowWidth + 5 to the stored height.
            return height + 8 * narrowWidth + 5;
        }

        /// <summary>
        /// Gets if the interpretationLine is On or Off.
        /// </summary>
        /// <returns>"Y" if the interpretationLine is on; "N" Otherwise</returns>
        public String isInterpretationLineOn()
        {
            if (interpretationLineOn)
                return "Y";

            else
            return "N";
        }

        /// <summary>
        /// Gets if the interpretationLine is Above or Below the barcode.
        /// </summary>
        /// <returns>"Y" if the interpretationLine is above; "N" if interpretationLine is below</returns>
        public String isInterpretationLineAbove()
        {
            if (interpretationLineAbove)
                return "Y";

            else
            return "N";
        }

        /// <summary>
        /// Gets new offset.
        /// </summary>
        /// <returns>new offset</returns>
        public Object getOffset()
        {
            if (interpretationLineOn && interpretationLineAbove)
            {
                xOffset = 8 * narrowWidth + 5;
                yOffset = 0;
                return new Offset(xOffset, yOffset);
            }

            else
            {
                xOffset = 0;
                yOffset = 0;
                return new Offset(xOffset, yOffset);
            }
            
        }
    }
}
