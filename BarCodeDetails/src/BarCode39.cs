using System;


namespace BarCodeDetails
{
    /// <summary>
    /// Represents a  BarCode39 barcode
    /// </summary>
    class BarCode39 : ACharDependentBarCode, IBarCodeItem
    {
        /// <summary>
        /// The valid set includes space and - . $ / + %; characters outside it are left out of the
        /// count.
        /// </summary>
        private String validBarCode39Symbols = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

        
        /// <summary>
        /// Constructor for BarCode39
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public BarCode39(int width,
                    String data,
                    int height,
                    bool interpretationLineOn,
                    bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            validSymbols = validBarCode39Symbols;
            this.height = height;
            this.interpretationLineAbove = interpretationLineAbove;
            this.interpretationLineOn = interpretationLineOn;

        }

        /// <summary>     
        /// Method to determine and return narrowWidth.
        /// </summary>
        /// <returns></returns>
        public override int computeNarrowWidth()
        {
            // Code 39 formula, 16 per character plus 31. For example, "ABC" at width 500 gives 500
            // / 79 = 6.
            return (width / (16 * dataLength + 31));
        }

        /// <summary>
        /// Gets the actual BarCodeWidth
        /// </summary>
        /// <returns>the actual BarCodeWidth</returns>
        public int getActualBarCodeWidth()
        {
            // Uses the clamped narrowWidth. For example, 6 * 79 = 474.
            barCodeWidth = narrowWidth * (16 * dataLength + 31);
            return barCodeWidth;
        }       
    }
}
