using System;


namespace BarCodeDetails
{
    /// <summary>
    /// Represents a  BarCode93 barcode
    /// </summary>
    class BarCode93 : ACharDependentBarCode, IBarCodeItem
    {
        /// <summary>
        /// The valid set includes space and &amp; ' ( ); characters outside it are left out of the
        /// count.
        /// </summary>
        private String validBarCode93Symbols = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ-.$/+%&'() ";

       
        /// <summary>
        /// Constructor for BarCode93
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public BarCode93(int width,
                    String data,
                    int height,
                    bool interpretationLineOn,
                    bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            validSymbols = validBarCode93Symbols;
            this.height = height;
            this.interpretationLineOn = interpretationLineOn;
            this.interpretationLineAbove = interpretationLineAbove;

        }

        /// <summary>     
        /// Method to determine and return narrowWidth.
        /// </summary>
        /// <returns></returns>
        public override int computeNarrowWidth()
        {
            // Code 93 formula, 9 per character plus 37. For example, "ABC" at width 500 gives 500
            // / 64 = 7.
            return (width / (37 + 9 * dataLength));
        }

        /// <summary>
        /// Gets the actual BarCodeWidth
        /// </summary>
        /// <returns>the actual BarCodeWidth</returns>
        public int getActualBarCodeWidth()
        {
            // Uses the clamped narrowWidth. For example, 7 * 64 = 448.
            barCodeWidth = narrowWidth * (37 + 9 * dataLength);
            return barCodeWidth;
        }       
    }
}
