/*
 * Maps a Microsoft.PointOfService BarCodeSymbology value to the sizing object for that code and
 * passes on only the arguments that code uses. Linear codes take width, data and height. The UPC-D
 * values also take dataExtension, PDF417 takes rows, columns and the error correction level, and
 * RSS-14 takes magnification instead of height. A symbology with no case gets a DefaultBarCode, so
 * every call returns a new non-null object.
 */
using Microsoft.PointOfService;

namespace BarCodeDetails
{
   public class BarCodeFactory
    {
        public static IBarCodeItem createBarCode(BarCodeSymbology symbology,int width,int height,string data,int errorCorrectionCode,int columns,int rows,string dataExtension,int magnification)
    {
      switch (symbology)
      {
          
          case BarCodeSymbology.Code39:
              return new BarCode39(width, data, height);
          case BarCodeSymbology.Code93:
              return new BarCode93(width, data, height);
          // Both EAN-13 values share one class, as do the two EAN-8 values below.
          case BarCodeSymbology.Ean13S:
              return new EAN13AndJAN13(width, data, height);
        case BarCodeSymbology.Code128:
              return new BarCode128(width, data, height);
        case BarCodeSymbology.EanJan13:
              return new EAN13AndJAN13(width, data, height);
          case BarCodeSymbology.Ean8S:
              return new EAN8AndJAN8(width, data, height);
          case BarCodeSymbology.EanJan8:
              return new EAN8AndJAN8(width, data, height);
         case BarCodeSymbology.Codabar:
              return new Codabar(width, data, height);
        case BarCodeSymbology.Upca:
              return new UPCA(width, data, height);
        case BarCodeSymbology.Upce:
              return new UPCE(width,data,height);
        // All five UPC-D values map to one class; the digit count of dataExtension, not the enum
        // value, picks its size.
        case BarCodeSymbology.Upcd1:
              return new UPCD1through5(width, data, dataExtension, height);
        case BarCodeSymbology.Upcd2:
              return new UPCD1through5(width, data, dataExtension, height);
        case BarCodeSymbology.Upcd3:
              return new UPCD1through5(width, data, dataExtension, height);
        case BarCodeSymbology.Upcd4:
              return new UPCD1through5(width, data, dataExtension, height);
        case BarCodeSymbology.Upcd5:
              return new UPCD1through5(width, data, dataExtension, height);
        case BarCodeSymbology.Itf:
              return new I2Of5(width, data, height);
        case BarCodeSymbology.TF:
              return new Std2Of5(width, data, height);
        case BarCodeSymbology.Maxicode:
              return new MAXICODE(width, data, height);
        case BarCodeSymbology.Pdf417:
              return new PDF417(width, data, height, rows, columns, errorCorrectionCode);
        // errorCorrectionCode, columns and rows reach only PDF417, and magnification reaches only
        // RSS-14.
        case BarCodeSymbology.Rss14:
              return new RSS14(width, data, magnification);
      }

      return new DefaultBarCode();

    }
    }

}
