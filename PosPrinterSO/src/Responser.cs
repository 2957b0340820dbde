/*
 * Collects fixed strings for a Zebra CPCL printer service object into nested abstract classes
 * inside Responser: product text, escape markers, error and status messages, barcode ratio values,
 * mode and rotation names, barcode text-position and alignment codes, and font column names.
 * Nothing here holds state or runs logic. Every value is a compile-time constant read through its
 * class path, such as Responser.CustomizedError.OpenFailed.
 */
namespace PosPrinterSO
{
    /// <summary>
    /// Responser declares no members of its own, so it serves only as the outer name for the
    /// constant groups below.
    /// </summary>
    public class Responser
    {
        #region Contants

        /// <summary>
        /// Each nested group is abstract and holds only constants, so it is never instantiated and
        /// its values are reached by class name alone.
        /// </summary>
        public abstract class Contants
        {
            public const string AppTitle = "Zebra OPOS";
            public const string DeviceDescription = "Zebra CPCL Printer";

            //reserverd keywords
            public const string EscSymbol = "ESC|";

            /// <summary>
            /// 1B and 7C are the hexadecimal ASCII codes of the escape control character and the
            /// vertical bar, so this is the byte form of the sequence that EscSymbol writes out as
            /// readable text.
            /// </summary>
            public const string EscHexSymbol = "1B7C";
        }

        /// <summary>
        /// These messages are plain strings, so any value comparison must match exact text:
        /// PrnCoverOpen and CoverOpen differ only in letter case and are unequal under ordinal
        /// comparison.
        /// </summary>
        public abstract class CustomizedError
        {
            public const string OpenFailed = "Failed to open printer";
            public const string AlreadyOpened = "Printer already opened";
            public const string InvalidParam = "Invalid parameter";
            public const string SendFailed = "Failed to send data to printer";
            public const string ReceiveFailed = "Failed to receive data from printer";
            public const string PrnNotConnected = "Printer not connected";
            public const string PrnCoverOpen = "Printer Cover open";
            public const string PrnLowBattery = "Low Battery";
            public const string PrnOutofPaper = "Out of Paper";
            public const string PrnBusy = "Printer Busy";
            public const string PrnPaperJam = "Paper Jam";
            public const string PrnRibbonNotDetected = "No Ribbon Detected";
            public const string PrnPaperLow = "Paper Supply Low";
            public const string PageModeBoundry = "Page Mode Print Area out of boundary";
            public const string InvalidEscSequence = "Invalid Escape Sequence";
            /// <summary>
            /// The Valid-prefixed names from here to ValidSuperscript all hold "not supported"
            /// messages for a formatting feature, despite the prefix.
            /// </summary>
            public const string ValidCut = "Cut operation not supported";
            public const string ValidStamp = "Fire stamp operation not supported";
            public const string ValidBitmap = "Bitmap print not supported";
            public const string ValidBitmapNumber = "Invalid Bitmap Number";
            public const string ValidReverseFeed = "Reverse feed operation not supported";
            public const string ValidBold = "Bold operation not supported";
            public const string ValidUnderline = "Underline font operation not supported";
            public const string ValidItalics = "Italics font operation not supported";
            public const string ValidColor = "Alternate color not supported";
            public const string ValidReverse = "Reverse video operation not supported";
            public const string ValidShading = "Shading operation not supported";
            public const string ValidDW = "Double wide characters not supported";
            public const string ValidDH = "Double high characters not supported";
            public const string ValidDHDW = "Double high/wide characters not supported";
            public const string ValidRGB = "RGB color operation not supported";
            public const string ValidSubscript = "Subscript characters not supported";
            public const string ValidSuperscript = "Superscript characters not supported";
            /// <summary>
            /// Validated is one of the entries that reports a pass rather than a failure, along
            /// with Success and ValidUPOSCmd.
            /// </summary>
            public const string Validated = "Valid Print Data";

            public const string NotClaimed = "Printer not claimed";
            public const string Disabled = "Printer not enabled";
            public const string NotRespond = "Not Responding";
            public const string Success = "Success";
            public const string CoverOpen = "Printer Cover Open";
            public const string PaperOut = "Paper Out";
            public const string BitmapNotAssigned = "Bitmap number not assigned";
            public const string FileNotExist = "File not exist";
            public const string BmpTooLarge = "Bitmap Image too large";
            public const string BarcodeTooLarge = "Barcode too large";
            public const string BmpFileEmpty = "Bitmap file name is empty";
            public const string NotApplicable = "Not Applicable";
            public const string BitmapRotateNotApplicable = "Bitmap rotation not supported";
            public const string BarcodeRotateNotApplicable = "Barcode rotation not supported under mode";
            public const string BarcodeRotateApplicable = "Barcode rotation applicable only for Left90/BottomToTop direction";
            public const string BmpMustMonochrome = "Image must be monochrome";
            public const string AlignEmpty = "Barcode alignment empty";
            public const string SymbologyEmpty = "Barcode symbology empty";
            public const string TextPositionEmpty = "Barcode text position empty";
            public const string BarcodeDataEmpty = "Barcode data empty";
            public const string BarcodeHeightEmpty = "Barcode height empty";
            public const string BarcodeWidthEmpty = "Barcode width empty";
            public const string InvalidAlignment = "Invalid barcode alignment";
            public const string InvalidSymbology = "Invalid barcode symbology";
            public const string InvalidTextPosition = "Invalid barcode text Position";
            public const string InvalidInlineBarcodeSeq = "Invalid inline barcode escape sequence";
            public const string InvalidEmbeddedSeq = "Invalid embedded escape sequence";
            public const string BadFormat = "Bad Format";
            public const string ValidUPOSCmd = "Valid UPOS Command";

        }

        /// <summary>
        /// Ratios are stored as strings, not numbers, and the digits in the names are not the
        /// stored values: Ratio21 holds "1" and Ratio31 holds "3".
        /// </summary>
        public abstract class BarcodeRatio
        {
            public const string Ratio21 = "1";
            public const string Ratio31 = "3";
        }

        /// <summary>
        /// Two sets share this class: upper-case print mode names (PAGE, LINE, TRANSACTION) and
        /// mixed-case rotation names, so case-sensitive matching must keep each spelling exactly.
        /// </summary>
        public abstract class Mode
        {
            public const string PageMode = "PAGE";
            public const string LineMode = "LINE";
            public const string TransactionMode = "TRANSACTION";
            public const string Normal = "Normal";
            public const string Rotate180 = "Rotate180";
            public const string Right90 = "Right90";
            public const string Left90 = "Left90";
        }

        public abstract class TextPositionConstant
        {
            /// <summary>
            /// Text-position codes are negative numbers kept as strings, from -11 to -13, so they
            /// never equal the alignment codes -1 to -3 below; int.Parse turns them into negative
            /// integers.
            /// </summary>
            public const string None = "-11";
            public const string Above = "-12";
            public const string Below = "-13";
        }

        public abstract class AlignmentConstant
        {
            public const string Left = "-1";
            public const string Center = "-2";
            public const string Right = "-3";
        }

        /// <summary>
        /// These are exact, underscore-joined column names, so any lookup by them matches only a
        /// column spelled the same way.
        /// </summary>
        public abstract class FontXMLColumn
        {
            public const string FontIndex = "Font_Index";
            public const string FontFace = "Font_Face";
            public const string FontSize = "Font_Size";
            public const string FontHeight = "Font_Height";
            public const string FontWidth = "Font_Width";
            public const string LineHeight = "Line_Height";
            public const string CharGapWidth = "Char_Gap_Width";
            public const string TotalCharWidth = "Total_Char_Width";
        }



        #endregion Constants

    }
}
