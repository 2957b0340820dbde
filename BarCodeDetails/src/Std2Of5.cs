using System;


namespace BarCodeDetails
{
    /// <summary>
    /// Represents a STD2OF5 barcode
    /// </summary>
    class Std2Of5 : ACharDependentBarCode, IBarCodeItem
    {

        private String validBarCodeStd2of5Symbols = "1234567890";
      
        /// <summary>
        /// Constructor for STD2OF5 barcodes.
        /// </summary>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        public Std2Of5(int width,
                    String data,
                    int height,
                    bool interpretationLineOn,
                    bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            validSymbols = validBarCodeStd2of5Symbols;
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
            // 14 per digit plus 9. For example, "1234" at width 200 gives 200 / 65 = 3, and an
            // actual width of 195.
            return (width / (14 * dataLength + 9));
        }

        /// <summary>
        /// Gets the actual BarCodeWidth
        /// </summary>
        /// <returns>the actual BarCodeWidth</returns>
        public int getActualBarCodeWidth()
        {
            barCodeWidth =  narrowWidth * (14 * dataLength +  9);
            return barCodeWidth;
        }        
    }
}
