using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a UPCA barcode
    /// </summary>
    class UPCA : IBarCodeItem
    {
        #region Class Variables
        private String data;
        private String validSymbols = "1234567890";
        private int dataLength;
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
        /// Contructor for UPCA barcodes
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public UPCA(int width,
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
        /// Gets Narrow Width based on width entered by uaser for the UPCA barcodes.
        /// </summary>
        /// <returns>the NarrowWidth</returns>
        public int getNarrowWidth()
        {
            // UPC-A has a fixed width of 111 modules. For example, width 230 gives 2 and an actual
            // width of 222.
            narrowWidth = width / 111;         
          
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
            barCodeWidth = narrowWidth *111;
            return barCodeWidth;
        }

        /// <summary>
        /// Gets the actual BarCodeHeight.
        /// </summary>
        /// <returns>the actual BarcodeHeight</returns>
        public int getActualBarCodeHeight()
        {
            // The same stepped text heights as EAN-13: 8 * narrowWidth + 5 up to 2, then 29, 53
            // and 77.
            if (narrowWidth <= 2)
                return height + 8 * narrowWidth + 5;

            else if (narrowWidth > 2 && narrowWidth < 6)
                return height + 29;

            else if (narrowWidth >= 6 && narrowWidth < 9)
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
                // Shifts the start left by 9 modules, and upward by the text height when the line
                // is above. For example, narrow width 2 gives x -18 and y -21.
                xOffset = -9 * narrowWidth;
                yOffset = -(8 * narrowWidth + 5);
                return new Offset(xOffset, yOffset);
            }

            else
            {
                xOffset = -9 * narrowWidth;
                yOffset = 0;
                return new Offset(xOffset, yOffset);
            }
        }
    }
}
