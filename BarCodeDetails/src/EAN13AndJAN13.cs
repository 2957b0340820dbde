using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a EAN13 or a JAN 13 barcode
    /// </summary>
    class EAN13AndJAN13 : IBarCodeItem
    {
        #region Class Variables
        private String data;
        private String validSymbols = "1234567890";
        private int dataLength; 
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private int height;
        private int xOffset;
        private int yOffset;
        private bool interpretationLineOn;
        private bool interpretationLineAbove;
        #endregion

        /// <summary>
        /// Constructor for EAN13 and JAN 13 bar codes
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public EAN13AndJAN13(int width,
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
        /// Gets Narrow Width based on width entered by uaser for EAN13 and JAN 13 barcodes.
        /// </summary>
        /// <returns>the NarrowWidth</returns>
        public int getNarrowWidth()
        {
            // EAN-13 has a fixed width of 104 modules, so data is not read. For example, width 320
            // gives 3 and an actual width of 312.
            narrowWidth = width / 104; 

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
            barCodeWidth = narrowWidth * 104;
            return barCodeWidth;
        }

		/// <summary>
        /// Gets the actual BarCodeHeight.
		/// </summary>
        /// <returns>the actual BarcodeHeight</returns>
        public int getActualBarCodeHeight()
        {
            // Above a narrow width of 2, the added text height steps in bands: 29 for 3 to 5, 53
            // for 6 to 8, and 77 for 9 and 10.
            if (narrowWidth <= 2)
                return height + 8 * narrowWidth + 5;
            
            else if (narrowWidth > 2 &&narrowWidth < 6 )
                    return height + 29;
            
            else if (narrowWidth >= 6 && narrowWidth < 9 )
                    return height + 53;
            
            else 
                    return height + 77;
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
