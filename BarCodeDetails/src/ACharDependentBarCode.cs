using System;


namespace BarCodeDetails
{
    /// <summary>
    /// Abstract class representing a character dependent type of barcode. 
    /// </summary>
    abstract class ACharDependentBarCode
    {       
        /// <summary>
        /// Public so the subclasses and callers can read and set them directly; getNarrowWidth
        /// fills dataLength and narrowWidth.
        /// </summary>
        public String data;
        public String validSymbols;
        public int dataLength ;
        public int barCodeWidth;
        public int narrowWidth;
        public int width;
        public int height;
        public int xOffset;
        public int yOffset;
        public bool interpretationLineAbove;
        public bool interpretationLineOn;

        /// <summary>
        /// The width of a single width to achieve the desired barcode width.
        /// </summary>
        /// <returns>the narrow width</returns>
        public abstract int computeNarrowWidth();

        /// <summary>
        /// Gets the the number of characters in the data string that are
        /// part of the valid symbol set for the barcode symbology.
        /// Also sets the narrowWidth (dependent on the data string).
        /// </summary>
        /// <returns>the AutoNarrowWidth or 1 if the width would be too small or 10 if the width would be
        /// too large</returns>
        public int getNarrowWidth()
        {
            // Starts from the full length and subtracts one for every character not found in
            // validSymbols, so dataLength ends as the count of valid characters.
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
                } //j
                
            }//i

            // Must run after the count above, since computeNarrowWidth divides by a formula built
            // on dataLength.
            narrowWidth = computeNarrowWidth();

            // Keeps the narrow width within 1 to 10 whatever the requested width. For example, a
            // width too small for the data gives 0, which becomes 1.
            if (narrowWidth < 1)
                narrowWidth = 1;

            if (narrowWidth > 10)
                narrowWidth = 10;

            return narrowWidth;
        }

		/// <summary>
        /// Returns the barcode height, with the interpretation line height added.
		/// </summary>
		/// <returns></returns>
        public int getActualBarCodeHeight()
        {
            // With the line on, the height grows by 8 * narrowWidth + 5. For example, height 100
            // with narrow width 2 gives 121.
            if (isInterpretationLineOn().Equals("Y"))
                return height + 8 * narrowWidth + 5;
            else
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
                // Pushes the bars down by the text height, 8 * narrowWidth + 5, so the text fits
                // above them.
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
