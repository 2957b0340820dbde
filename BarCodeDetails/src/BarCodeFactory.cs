/*
 * Maps a point-of-service barcode symbology to an object that sizes that barcode, and returns it
 * through the IBarCodeItem interface. Each branch passes on only the inputs its class takes. The
 * returned object keeps those inputs and does the sizing later, through getNarrowWidth and the
 * other interface methods. Symbologies without a case get a placeholder object with fixed sizes.
 */
using System;
using Microsoft.PointOfService;

namespace BarCodeDetails
{
    /// <summary>
    /// Class that returns new barcodes based on the BarcodeSymbology enum
    /// </summary>
    public class BarCodeFactory
    {
        /// <summary>
        /// Create new barcodes based on BarcodeSymbology.
        /// </summary>
        /// <param name="symbology">the BarcodeSymbology enum</param>
        /// <param name="width">the width of the barcode; 2 or 3</param>
        /// <param name="height">the height of the barcode</param>
        /// <param name="data">data for the barcode</param>
        /// <param name="errorCorrectionCode">the error correction code</param>
        /// <param name="dataExtension">supplemental barcode data</param>
        /// <param name="interpretationLineOn">enable/disable interpretation line underneath barcode
        ///  to show selected data from directive file</param>
        /// <param name="interpretationLineAbove">enable/disable interpretation line above barcode
        ///  to show selected data from directive file</param>
        /// <returns>Demo Item represntation of a different barcode type</returns>
        public static IBarCodeItem createBarCode(BarCodeSymbology symbology,
                            int width,
                            int height,
                            String data,
                            int errorCorrectionCode,
                            String dataExtension, 
                            bool interpretationLineOn,
                            bool interpretationLineAbove)
        {            
            // Every case returns, so no case falls through to the next.
            switch (symbology)
            {
                case BarCodeSymbology.Code39:
                    // The constructors take data before height, the reverse of this method's
                    // parameters, so every linear case reorders them.
                    return new BarCode39(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Code93:
                    return new BarCode93(width, data, height, interpretationLineOn, interpretationLineAbove);

                // Both 13-digit symbologies share one class that is sized from width alone (width
                // / 104), so the data does not change its size.
                case BarCodeSymbology.Ean13S:
                    return new EAN13AndJAN13(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Code128:
                    return new BarCode128(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.EanJan13:
                    return new EAN13AndJAN13(width, data, height, interpretationLineOn, interpretationLineAbove);

                // Both 8-digit symbologies likewise share one class, sized as width / 67.
                case BarCodeSymbology.Ean8S:
                    return new EAN8AndJAN8(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.EanJan8:
                    return new EAN8AndJAN8(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Codabar:
                    return new Codabar(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Upca:
                    return new UPCA(width, data, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Upce:
                    return new UPCE(width, data, height, interpretationLineOn, interpretationLineAbove);

                // Upcd1 to Upcd5 all build the same object, and the symbology itself is not passed
                // on. Its size therefore depends on width and dataExtension: more than two valid
                // digits selects the 321/2 layout, otherwise the 267/2 layout.
                case BarCodeSymbology.Upcd1:
                    return new UPCD1through5(width, data, dataExtension, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Upcd2:
                    return new UPCD1through5(width, data, dataExtension, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Upcd3:
                    return new UPCD1through5(width, data, dataExtension, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Upcd4:
                    return new UPCD1through5(width, data, dataExtension, height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.Upcd5:
                    return new UPCD1through5(width, data, dataExtension, height, interpretationLineOn, interpretationLineAbove);

                // Itf maps to the interleaved class, which pads the digit count up to an even
                // number. TF maps to the standard 2 of 5 class, which is built on the shared
                // char-dependent base.
                case BarCodeSymbology.Itf:
                    return new I2Of5(width, data,  height, interpretationLineOn, interpretationLineAbove);

                case BarCodeSymbology.TF:
                    return new Std2Of5(width, data, height, interpretationLineOn, interpretationLineAbove);

                // The two-dimensional symbols take no interpretation-line flags.
                case BarCodeSymbology.MaxiCode:
                    return new MAXICODE(width, data, height);

                case BarCodeSymbology.Pdf417:
                    return new PDF417(width, data, height);

                // RSS14 takes no height; it derives its height from its magnification.
                case BarCodeSymbology.Rss14:
                    return new RSS14(width, data);

                // Unlisted symbologies get the placeholder object rather than an exception.
                default:
                    return new DefaultBarCode();
            }                       

        }
    }
}
