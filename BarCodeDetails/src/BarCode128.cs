using System;


namespace BarCodeDetails
{
    /// <summary>
    /// Represents BarCode128
    /// </summary>
    class BarCode128 : IBarCodeItem
    {
        #region Class Variables

        /// <summary>
        /// All state is private, and getNarrowWidth must run before the width, height and offset
        /// getters, because they read narrowWidth and dataLength.
        /// </summary>
        private String data;
        private int dataLength;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private int height;
        private int xOffset;
        private int yOffset;
        private bool interpretationLineOn;
        private bool interpretationLineAbove;
        /// <summary>
        /// Characters counted for subsets A and C after a leading '&gt;'.
        /// </summary>
        private String validSymbolsForAandC = "0123456789><=";
        private String validSymoblsForB = "!\"#$%&'()*+,-./0123456789:;,=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ []\\_abcdefghijklmnopqrstuvwxyz{}|~";

        #endregion
        
        /// <summary>
        /// Constructor for BarCode128 barcodes.
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public BarCode128(int width,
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
        /// Gets the NarrowWidth.  NarrowWidth is computed if 0 is entered for the barcode width.
        /// </summary>
        /// <returns>the NarrowWidth as an int</returns>
        public int getNarrowWidth()
        {
            // An empty string gives dataLength 0, so the divisor is 35 and no character is
            // indexed.
            if (data.Length == 0)
                dataLength = 0;
            else if (data[0].Equals('>'))
                computeDataLengthWithGreaterThan();
                else
                    computeDataLenghForBWithoutGreaterThan();
                
            // Code 128 width formula, narrowWidth * (35 + 11 * dataLength). For example, "HELLO"
            // at width 400 gives 400 / 90 = 4 and an actual width of 360.
            narrowWidth = width / (35 + 11 * dataLength);

            if (narrowWidth < 1)
                narrowWidth = 1;

            if (narrowWidth > 10)
                narrowWidth = 10;

            return narrowWidth;
        }

        /// <summary>
        /// Helper method to compute the data length of the BarCode name.
        /// If the data string does not contain the '>' symbol, then the therefore
        /// the subset is 128B.
        /// </summary>
        private void computeDataLenghForBWithoutGreaterThan()
        {
            // Counts the characters of data that appear in the subset B set, one subtracted per
            // character not found.
            dataLength = data.Length; 

            for (int i = 0; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < validSymoblsForB.Length; j++)
                {
                    char validChar = validSymoblsForB[j];

                    if (dataChar == validChar)
                    {
                        break;
                    }
                    else if (validSymoblsForB[j] == validSymoblsForB[validSymoblsForB.Length - 1])
                        dataLength = dataLength - 1;
                } 

            }
        }

        /// <summary>
        /// Helper method to compute the data length of the this barcode's data without the
        /// '>' chracter as this character will be stripped out when building the command
        /// string. This method with determine the subset 128A, 128B or 128C based on the first
        /// character after the '>' character.
        /// </summary>
        private void computeDataLengthWithGreaterThan()
        {
            // The two leading characters ('>' and the subset selector) are not counted. This needs
            // data to be at least two characters long, or data[1] throws.
            dataLength = data.Length - 2;

            char c = '9';
            char ch = ';';

            // '9' or ';' after '>' selects the digit-based counting; any other character selects
            // subset B.
            if (data[1] == c || data[1] == ch)
                computeLengthForSubsetAorC();
            else
                computeLengthForSubsetB();
        }

        /// <summary>
        /// Helper method to compute the data length for subset B.
        /// </summary>
        private void computeLengthForSubsetB()
        {
            for (int i = 2; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < validSymoblsForB.Length; j++)
                {
                    char validChar = validSymoblsForB[j];

                    if (dataChar == validChar)
                    {
                        break;
                    }
                    else if (validSymoblsForB[j] == validSymoblsForB[validSymoblsForB.Length - 1])
                        dataLength = dataLength - 1;
                }

            }
        }

        /// <summary>
        /// Helper method to compute the data length for subset A and C.
        /// </summary>
        private void computeLengthForSubsetAorC()
        {
            for (int i = 2; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < validSymbolsForAandC.Length; j++)
                {
                    char validChar = validSymbolsForAandC[j];

                    // Upon reaching the last character, the count is halved because digits are
                    // counted in pairs. For example, ">;1234" starts at 4 and ends at 2.
                    if (data[i] == validSymbolsForAandC[j])
                    {
                        if (i == data.Length - 1)
                            dataLength = dataLength / 2;
                        break;
                    }
                    else if (validSymbolsForAandC[j] == validSymbolsForAandC[validSymbolsForAandC.Length - 1])
                        if (i % 2 == 0 || i == data.Length - 1)
                            dataLength = dataLength - 1;
                        else
                            dataLength = dataLength - 3;
                }

            }
        }

        /// <summary>
        /// Gets the actual BarCodeWidth
        /// </summary>
        /// <returns>the actual BarCodeWidth</returns>
        public int getActualBarCodeWidth()
        {
            barCodeWidth = narrowWidth * (35 + 11 * dataLength);
            return barCodeWidth;
        }

		/// <summary>
        /// Gets the actual BarCodeHeight.
		/// </summary>
        /// <returns>the actual BarcodeHeight</returns>
        public int getActualBarCodeHeight()
        {
            // Adds 8 * narrowWidth + 5 for the text band when the line is on, without changing the
            // stored height.
            if (interpretationLineOn)
                return height + narrowWidth * 8 + 5;
            return height;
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
