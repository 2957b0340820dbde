using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a UPCD1-5 barcode
    /// </summary>
    class UPCD1through5 : IBarCodeItem
    {
        #region Class Variables
        private String data;
        private String validSymbols = "1234567890";
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        private String dataExtension;
        private int dataExtensionLength;
        private int height;
        private int xOffset;
        private int yOffset;
        private bool interpretationLineOn;
        private bool interpretationLineAbove;
        #endregion      
        
       
        /// <summary>
        /// Constructor for UPCD1-5 barcodes
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="dataExtension">supplemental barcode data</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public UPCD1through5(int width,
                    String data,
                    String dataExtension,
                    int height,
                    bool interpretationLineOn,
                    bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            this.dataExtension = dataExtension;
            this.height = height;
            this.interpretationLineOn = interpretationLineOn;
            this.interpretationLineAbove = interpretationLineAbove;
        }
        
        /// <summary>
        /// Gets Narrow Width based on width entered by user for UPCD1-5 barcodes.
        /// </summary>
        /// <returns>the NarrowWidth</returns>
        public int getNarrowWidth()
        {
            //*********Check the validity of the Extended Text*****
            dataExtensionLength = dataExtension.Length;

            for (int i = 0; i < dataExtension.Length; i++)
            {
                char dataExtensionChar = dataExtension[i];

                for (int j = 0; j < validSymbols.Length; j++)
                {
                    char validChar = validSymbols[j];

                    if (dataExtensionChar == validChar)
                    {
                        break;
                    }
                    else if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataExtensionLength = dataExtensionLength - 1;
                }//j loop
            } //i loop
            // ****** narrow bar width must be adjustable to values of 1 -10 ******
            if (dataExtensionLength > 2)
                narrowWidth = (2 * width / 321);

            else
                narrowWidth = (2 * width / 267); 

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
            if (dataExtensionLength > 2)
                barCodeWidth = narrowWidth * 321 / 2;

            else
                barCodeWidth = narrowWidth * 267 / 2;

            return barCodeWidth;
        }

        /// <summary>
        /// Gets the actual BarCodeHeight.
		/// </summary>
        /// <returns>the actual BarcodeHeight</returns>
        public int getActualBarCodeHeight()
        {
            // The same stepped text heights as UPC-A, added to the stored height.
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
