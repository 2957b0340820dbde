using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a EAN8 or a JAN 8 barcode
    /// </summary>
    class EAN8AndJAN8 : IBarCodeItem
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
        /// Constructor for EAN8 and JAN 8 barcodes
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public EAN8AndJAN8(int width,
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
        /// Gets Narrow Width based on width entered by uaser for EAN8 and JAN 8 barcodes.
        /// </summary>
        /// <returns>the NarrowWidth</returns>
        public int getNarrowWidth()
        {
            // EAN-8 has a fixed width of 67 modules. For example, width 200 gives 2 and an actual
            // width of 134.
            narrowWidth = width / 67; 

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
            barCodeWidth = narrowWidth * 67;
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
