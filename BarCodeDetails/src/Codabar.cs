using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a CODABAR barcode
    /// </summary>
    class Codabar : IBarCodeItem
    {
        #region Class Variables
        private String data;
        /// <summary>
        /// Characters counted as 10-module digits.
        /// </summary>
        private String numbers  = "1234567890-";
        /// <summary>
        /// Characters counted as 11-module control characters. Anything in neither set adds no
        /// width.
        /// </summary>
        private String controlCharacters = "$:/+.";
        private int numberOfNumbers;
        private int numberOfControlChars;
        private int numbersCounter;
        private int controlCharCounter;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private int height;
        private bool interpretationLineOn;
        private bool interpretationLineAbove;
        private int xOffset;
        private int yOffset;
        #endregion

        /// <summary>
        /// Construcotr for CODABAR 128 barcodes
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public Codabar(int width,
                    String data,                    
                    int height,
                    bool interpretationLineOn,
                    bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            this.height = height;
            this.interpretationLineOn = interpretationLineOn;
            this.interpretationLineAbove = interpretationLineAbove;
        }

        /// <summary>
        /// Gets actual narrow width based on width entered by user for the CODABAR 128 barcode.
        /// </summary>
        /// <returns>the NarrowWidth</returns>
        public int getNarrowWidth()
        {
            // Both counts must be ready before the divisor is built.
            getNumbersLength();
            getControlCharLength();
            
            // Codabar formula, 11 per control character plus 10 per digit plus 21. For example,
            // "$123$" gives 22 + 30 + 21 = 73, so width 300 gives 4.
            narrowWidth = width / (11 * numberOfControlChars + 10 * numberOfNumbers + 21);

            if (narrowWidth < 1)
                narrowWidth = 1;

            if (narrowWidth > 10)
                narrowWidth = 10;

            return narrowWidth;
        }

        /// <summary>
        /// Determines the length of the Control Chars in teh data string.
        /// </summary>
        private void getControlCharLength()
        {
            // controlCharCounter only stores the set size and is not used in the width.
            controlCharCounter = controlCharacters.Length;

            for (int i = 0; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < controlCharacters.Length; j++)
                {
                    char validChar = controlCharacters[j];

                    if (dataChar == validChar)
                    {
                        // Adds to the field's current value, because the count is not reset at the
                        // start of the method.
                        numberOfControlChars = numberOfControlChars + 1;
                        break;
                    }   
                }
            }            
        }

        /// <summary>
        /// Determines the length of the numbers in the data string.
        /// </summary>
        private void getNumbersLength()
        {
            numbersCounter = numbers.Length;

            for (int i = 0; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < numbers.Length; j++)
                {
                    char validChar = numbers[j];

                    if (dataChar == validChar)
                    {
                        // Adds to the field's current value, because the count is not reset at the
                        // start of the method.
                        numberOfNumbers = numberOfNumbers + 1;
                        break;
                    }
                }
            }            
        }

        /// <summary>
        /// Gets the actual BarCodeWidth
        /// </summary>
        /// <returns>the actual BarCodeWidth</returns>
        public int getActualBarCodeWidth()
        {
            // For example, 4 * 73 = 292 for "$123$".
            barCodeWidth = narrowWidth * (11 * numberOfControlChars + 10 * numberOfNumbers + 21);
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
            if (interpretationLineAbove)
            {
                xOffset = 0;
                yOffset = 8 * narrowWidth + 5;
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
