/*
 * Turns POS for .NET barcode and bitmap print requests into printer command text, and validates
 * the barcode parameters and escape sequences that feed them. Barcode codes arrive as numeric
 * strings: the Check methods reject bad ones with PosControlException, and the Get methods map
 * them to BarCodeSymbology and BarCodeTextPosition for BarcodeDataForm, whose output joins the
 * shared formattedData buffer. Bitmaps are read from .bmp files and reduced to one hex string of
 * 1-bit rows. Each is then emitted as an "EG" line whose x comes from the alignment and whose y is
 * the shared yPos, which each placed bitmap moves down by its height. Wrapped bitmaps are recorded
 * as numbered markers in leftText, centerText or rightText, and WrapBitmap emits a stored one by
 * number from hsBitmap. A transaction's operations can also be flattened into a DataSet and
 * returned as XML.
 */
using System;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Data;

namespace PosPrinterSO
{
    /// <summary>
    /// The FenviRio Service Object for the Microsoft Point of Service for .Net,
    /// implementing the PosPrinter Device Class specification
    /// </summary>
    public partial class FenviRio : PosPrinterBase
    {
        #region Barcode Methods

        /// <summary>
        /// Inline barcode data formation
        /// </summary>
        private void InLineBarcodeDataFormation(BarcodeInfo objBarcodeInfo, string option)
        {
            // Maps the numeric-string symbology and text position to enums and converts height,
            // width and alignment with Convert.ToInt32, then appends BarcodeDataForm's result to
            // formattedData; option is handed through as given. An unmatched symbology or position
            // string is not rejected here and reaches BarcodeDataForm as the enum's zero value;
            // CheckBarcodeSymbology and CheckTextPosition are the methods that refuse such codes.
            try
            {
                BarCodeSymbology symbology = this.GetBarcodeSymbology(objBarcodeInfo.symbology);
                BarCodeTextPosition textPosition = this.GetBarcodeTextPosition(objBarcodeInfo.textPosition);

                StringBuilder barcode = this.BarcodeDataForm(objBarcodeInfo.barcodeData, symbology,
                    Convert.ToInt32(objBarcodeInfo.height), Convert.ToInt32(objBarcodeInfo.width),
                    Convert.ToInt32(objBarcodeInfo.alignment), textPosition, option);

                // The whole barcode text is appended in one piece, after every conversion has
                // succeeded, so a failed conversion adds nothing to formattedData.
                this.formattedData.Append(barcode.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to get text position enum from string value
        /// </summary>
        /// <param name="textPosition"></param>
        /// <returns>BarCodeTextPosition enum</returns>
        private BarCodeTextPosition GetBarcodeTextPosition(string textPosition)
        {
            try
            {
                // Starting at 0 means a string other than the three codes returns
                // (BarCodeTextPosition)0 instead of throwing; for example "-14" falls through the
                // switch and yields 0.
                BarCodeTextPosition barCodeTextPosition = 0;
                // The codes are negative numbers written as text. They are the same three strings
                // that CheckTextPosition accepts, so a value that passed that check always gets a
                // real position here.
                switch (textPosition)
                {
                    // PTR_BC_TEXT_NONE
                    case "-11":
                        barCodeTextPosition = BarCodeTextPosition.None;
                        break;

                    // PTR_BC_TEXT_ABOVE
                    case "-12":
                        barCodeTextPosition = BarCodeTextPosition.Above;
                        break;

                    // PTR_BC_TEXT_BELOW
                    case "-13":
                        barCodeTextPosition = BarCodeTextPosition.Below;
                        break;
                }

                return barCodeTextPosition;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to get barcode symbology enum from string value
        /// </summary>
        /// <param name="symbology"></param>
        /// <returns>BarCodeSymbology enum</returns>
        private BarCodeSymbology GetBarcodeSymbology(string symbology)
        {
            try
            {
                // As with text position, an unmatched string such as "124" or "130" leaves the
                // zero value and raises nothing here; the 27 strings matched below are exactly the
                // 27 that CheckBarcodeSymbology lets through.
                BarCodeSymbology barCodeSymbology = 0;
                // Codes run 101 to 123, then 131 and 132, then 201 and 202; strings in the gaps,
                // such as 124 to 130 or 133 to 200, map to nothing.
                switch (symbology)
                {
                    //case PTR_BCS_UPCA
                    case "101":
                        barCodeSymbology = BarCodeSymbology.Upca;
                        break;

                    //PTR_BCS_UPCE:
                    case "102":
                        barCodeSymbology = BarCodeSymbology.Upce;
                        break;

                    //PTR_BCS_JAN8:
                    case "103":
                        barCodeSymbology = BarCodeSymbology.EanJan8;
                        break;

                    //PTR_BCS_JAN13:
                    case "104":
                        barCodeSymbology = BarCodeSymbology.EanJan13;
                        break;

                    //PTR_BCS_TF:
                    case "105":
                        // TF maps here, but GetBarcodeType has no case for TF and throws
                        // ErrorCode.Illegal for it.
                        barCodeSymbology = BarCodeSymbology.TF;
                        break;

                    //PTR_BCS_ITF:
                    case "106":
                        barCodeSymbology = BarCodeSymbology.Itf;
                        break;

                    //PTR_BCS_Codabar:
                    case "107":
                        barCodeSymbology = BarCodeSymbology.Codabar;
                        break;

                    //PTR_BCS_Code39:
                    case "108":
                        barCodeSymbology = BarCodeSymbology.Code39;
                        break;

                    //PTR_BCS_Code93:
                    case "109":
                        barCodeSymbology = BarCodeSymbology.Code93;
                        break;

                    //PTR_BCS_Code128:
                    case "110":
                        barCodeSymbology = BarCodeSymbology.Code128;
                        break;

                    //PTR_BCS_UPCA_S:
                    case "111":
                        barCodeSymbology = BarCodeSymbology.Upcas;
                        break;

                    //PTR_BCS_UPCE_S:
                    case "112":
                        barCodeSymbology = BarCodeSymbology.Upces;
                        break;

                    //PTR_BCS_UPCD1:
                    case "113":
                        // Upcd1 maps here, but GetBarcodeType has no case for it, as also for
                        // Upcd3 and Upcd4, so all three throw there.
                        barCodeSymbology = BarCodeSymbology.Upcd1;
                        break;

                    //PTR_BCS_UPCD2:
                    case "114":
                        barCodeSymbology = BarCodeSymbology.Upcd2;
                        break;

                    //PTR_BCS_UPCD3:
                    case "115":
                        barCodeSymbology = BarCodeSymbology.Upcd3;
                        break;

                    //PTR_BCS_UPCD4:
                    case "116":
                        barCodeSymbology = BarCodeSymbology.Upcd4;
                        break;

                    //PTR_BCS_UPCD5:
                    case "117":
                        barCodeSymbology = BarCodeSymbology.Upcd5;
                        break;

                    //PTR_BCS_EAN8_S:
                    case "118":
                        barCodeSymbology = BarCodeSymbology.Ean8S;
                        break;

                    //PTR_BCS_EAN13_S:
                    case "119":
                        barCodeSymbology = BarCodeSymbology.Ean13S;
                        break;

                    //PTR_BCS_EAN128:
                    case "120":
                        barCodeSymbology = BarCodeSymbology.Ean128;
                        break;

                    //case PTR_BCS_OCRA
                    case "121":
                        barCodeSymbology = BarCodeSymbology.Ocra;
                        break;

                    //case PTR_BCS_OCRB
                    case "122":
                        // Ocrb maps here, but GetBarcodeType has no Ocrb case and throws for it;
                        // only Ocra has a name there.
                        barCodeSymbology = BarCodeSymbology.Ocrb;
                        break;

                    // case PTR_BCS_Code128_Parsed
                    case "123":
                        barCodeSymbology = BarCodeSymbology.Code128Parsed;
                        break;

                    // case PTR_BCS_RSS14
                    case "131":
                        barCodeSymbology = BarCodeSymbology.Rss14;
                        break;

                    // case PTR_BCS_RSSExpanded
                    case "132":
                        barCodeSymbology = BarCodeSymbology.RssExpanded;
                        break;

                    //case PTR_BCS_PDF417:
                    case "201":
                        barCodeSymbology = BarCodeSymbology.Pdf417;
                        break;

                    //case PTR_BCS_MAXICODE
                    case "202":
                        barCodeSymbology = BarCodeSymbology.MaxiCode;
                        break;
                }

                return barCodeSymbology;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to check barcode symbology values.
        /// </summary>
        /// <param name="constType"></param>
        private void CheckBarcodeSymbology(string constType)
        {
            try
            {
                // An empty result means valid: each listed code breaks out with strResult still
                // empty, while the empty string, a lone "-" and every other value set a message
                // that is thrown below.
                string strResult = string.Empty;

                switch (constType)
                {
                    // An empty symbology and a lone "-" each get their own message, distinct from
                    // the general invalid-symbology one used by the default case.
                    case "":
                        strResult = "Barcode symbology empty";
                        break;
                    case "-":
                        strResult = "Invalid inline barcode escape sequence";
                        break;

                    //PTR_BCS_UPCA
                    case "101":
                        break;

                    //PTR_BCS_UPCE
                    case "102":
                        break;

                    //PTR_BCS_JAN8
                    case "103":
                        break;

                    //PTR_BCS_JAN13
                    case "104":
                        break;

                    //PTR_BCS_TF
                    case "105":
                        break;

                    //PTR_BCS_ITF
                    case "106":
                        break;

                    //PTR_BCS_Codabar
                    case "107":
                        break;

                    //PTR_BCS_Code39
                    case "108":
                        break;

                    //PTR_BCS_Code93
                    case "109":
                        break;

                    //PTR_BCS_Code128
                    case "110":
                        break;

                    //PTR_BCS_UPCA_S
                    case "111":
                        break;

                    //PTR_BCS_UPCE_S
                    case "112":
                        break;

                    //PTR_BCS_UPCD1
                    case "113":
                        break;

                    //PTR_BCS_UPCD2
                    case "114":
                        break;

                    //PTR_BCS_UPCD3
                    case "115":
                        break;

                    //PTR_BCS_UPCD4
                    case "116":
                        break;

                    //PTR_BCS_UPCD5
                    case "117":
                        break;

                    //PTR_BCS_EAN8_S
                    case "118":
                        break;

                    //PTR_BCS_EAN13_S
                    case "119":
                        break;

                    //PTR_BCS_EAN128
                    case "120":
                        break;

                    //PTR_BCS_OCRA
                    case "121":
                        break;

                    //PTR_BCS_OCRB
                    case "122":
                        break;

                    // PTR_BCS_Code128_Parsed
                    case "123":
                        break;

                    // PTR_BCS_RSS14
                    case "131":
                        break;

                    // PTR_BCS_RSSExpanded
                    case "132":
                        break;

                    //PTR_BCS_PDF417
                    case "201":
                        break;

                    //PTR_BCS_MAXICODE
                    case "202":
                        break;

                    // Any string outside the 27 codes is refused; matching is exact, so "124",
                    // "0101" or "101 " with a trailing space all land here.
                    default:
                        strResult = "Invalid barcode symbology";
                        break;
                }

                // Every refusal throws PosControlException with ErrorCode.Failure, whichever of
                // the three messages was chosen.
                if (strResult.Length > 0)
                {
                    PosControlException posexc = new PosControlException(strResult, ErrorCode.Failure);
                    throw posexc;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to check barcode alignment values.
        /// </summary>
        /// <param name="value"></param>
        private void CheckBarcodeAlignment(string value)
        {
            try
            {
                // Only the empty string and "-" are refused; any other text, numeric or not and in
                // any range, passes this check.
                string strResult = string.Empty;
                switch (value)
                {
                    case "":
                        strResult = "Barcode alignment empty";
                        break;
                    case "-":
                        strResult = "Invalid inline barcode escape sequence";
                        break;
                }

                if (strResult.Length > 0)
                {
                    PosControlException posexc = new PosControlException(strResult, ErrorCode.Failure);
                    throw posexc;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to check barcode position values.
        /// </summary>
        /// <param name="value"></param>
        private void CheckTextPosition(string value)
        {
            try
            {
                string strResult = string.Empty;
                // Unlike CheckBarcodeAlignment, this accepts only "-11", "-12" and "-13", the
                // codes GetBarcodeTextPosition maps; every other value, including "-1", throws
                // with ErrorCode.Failure.
                switch (value)
                {
                    case "":
                        strResult = "Barcode text position empty";
                        break;
                    case "-":
                        strResult = "Invalid inline barcode escape sequence";
                        break;
                    case "-13":
                    case "-12":
                    case "-11":
                        break;
                    default:
                        strResult = "Invalid barcode text Position";
                        break;
                }

                if (strResult.Length > 0)
                {
                    PosControlException posexc = new PosControlException(strResult, ErrorCode.Failure);
                    throw posexc;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to print bitmap in Page Mode.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="alignment"></param>
        /// <returns>page formatted string</returns>
        protected string PrintBitmapPageMode(string fileName, int alignment)
        {
            string resultString;
            try
            {
                // The file is opened as an image before its extension is tested, so a missing or
                // unreadable file fails in the Bitmap constructor before the name is looked at.
                Bitmap baseImage = new Bitmap(fileName);

                // Raise exception if bitmap not in .bmp format
                string dotext = Path.GetExtension(fileName).ToUpper();

                // The test is case-insensitive through ToUpper: "logo.bmp" and "LOGO.BMP" pass,
                // while a valid image named "logo.png" is refused with the extended error
                // ExtendedErrorBadFormat.
                if (dotext != ".BMP")
                {
                    throw new PosControlException("Bad Format", ErrorCode.Extended, PosPrinter.ExtendedErrorBadFormat);
                }

                // Page mode places the image inside the page-mode area given by pgXPos and
                // pgWidth, with no fit check, and moves yPos down by the image height.
                resultString = this.ConvertBitmapToStringPage(fileName, baseImage, alignment);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resultString;
        }

        /// <summary>
        /// Method to print bitmap using ESC commands.
        /// </summary>
        /// <param name="objBitmapInfo"></param>
        protected void PrintBitmapUsingESC(BitmapInfo objBitmapInfo)
        {
            try
            {
                // graphicData is the stored hex text of the rows; it is upper-cased when written
                // into the command.
                string data = objBitmapInfo.graphicData;
                int bmpWidth = Convert.ToInt32(objBitmapInfo.width);
                int bmpHeight = Convert.ToInt32(objBitmapInfo.height);
                int bmpAlignment = Convert.ToInt32(objBitmapInfo.alignment);

                // The alignment math below measures across the whole pageWidth from x = 0, while
                // the size check subtracts xPosDefault first.
                int xPos = this.pageWidth;

                if (!isContinuous)
                {
                    // On non-continuous media the bitmap must also fit down the label: height plus
                    // bitmapHeightIncrement must not exceed labelLength less yPosDefault and
                    // nonContMediaGap; continuous media tests only the width. Neither test
                    // involves the current yPos. Example: pageWidth 576, xPosDefault 16 and
                    // bitmapWidthIncrement 8 allow a width of at most 552, since 560 < 553 + 8.
                    if ((this.pageWidth - this.xPosDefault) < (bmpWidth + this.bitmapWidthIncrement) || (bmpHeight + this.bitmapHeightIncrement) > (this.labelLength - this.yPosDefault - this.nonContMediaGap))
                    {
                        // Oversize is reported as ErrorCode.Illegal, and nothing has been appended
                        // yet, so formattedData and yPos are unchanged.
                        throw new PosControlException("Bitmap Image too large", ErrorCode.Illegal);
                    }
                }
                else if ((this.pageWidth - this.xPosDefault) < (bmpWidth + this.bitmapWidthIncrement))
                {
                    throw new PosControlException("Bitmap Image too large", ErrorCode.Illegal);
                }

                int xLoc = 0;
                // Alignment codes: -3 right, -2 center, any other value (including -1) starts at
                // xPosDefault. With pageWidth 576 and a 200-dot bitmap, right gives 376 and center
                // gives (576 - 200) / 2 = 188.
                switch (bmpAlignment)
                {
                    // Right
                    case -3:
                        xLoc = xPos - bmpWidth;
                        break;
                    // Center
                    case -2:
                        xLoc = (xPos - bmpWidth) / 2;
                        break;
                    default:
                        xLoc = this.xPosDefault;
                        break;
                }

                // Each row is sent as whole bytes of eight dots, rounded up: 200 dots give 25
                // bytes, 201 dots give 26.
                int bitmapBytes = (bmpWidth + 7) / 8;

                // Line shape: "EG", bytes per row, row count, x, y, then the hex data, ended by
                // CRLF; y is the shared yPos at the moment of the call.
                this.formattedData.Append("EG " + bitmapBytes + " " + bmpHeight + " " + xLoc + " " + this.yPos + " " + data.ToString().ToUpper() + "\r\n");

                // Moving yPos down by the bitmap height puts whatever follows below it;
                // bitmapHeightIncrement is used only in the size test, not added here.
                this.yPos += bmpHeight; // Y position after bmp printing
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to do bitmap wrap like in ControlPanel for Alignment.
        /// </summary>
        /// <param name="bitmapNumber"></param>
        /// <param name="bmpXPos"></param>
        /// <param name="bmpYPos"></param>
        /// <param name="mode"></param>
        protected void WrapBitmap(int bitmapNumber, int bmpXPos, int bmpYPos, string mode)
        {
            try
            {
                // The bitmap is looked up in hsBitmap by its number and cast straight to
                // BitmapInfo, so the entry must already be stored under that number.
                BitmapInfo objBitmapInfo = (BitmapInfo)this.hsBitmap[bitmapNumber];

                string data = objBitmapInfo.graphicData;
                int bmpWidth = Convert.ToInt32(objBitmapInfo.width);
                int bmpHeight = Convert.ToInt32(objBitmapInfo.height);

                // Available space is pageWidth less xPosDefault across and labelLength less
                // yPosDefault down. In "PAGE" mode the width also loses pgHorPos and the height
                // becomes pgHeight less pgVerPos. Example: pageWidth 576, xPosDefault 16 and
                // pgHorPos 100 leave 460 dots across.
                int xPos = this.pageWidth - this.xPosDefault;
                int yPos = this.labelLength - this.yPosDefault;
                if (mode == "PAGE")
                {
                    xPos = xPos - pgHorPos;
                    yPos = pgHeight - pgVerPos;
                }

                // Same fit rule as PrintBitmapUsingESC, but against the space computed above;
                // height is tested only for non-continuous media.
                if (!isContinuous)
                {
                    if (xPos < (objBitmapInfo.width + this.bitmapWidthIncrement) || (objBitmapInfo.height + this.bitmapHeightIncrement) > (yPos - this.nonContMediaGap))
                    {
                        throw new PosControlException("Bitmap Image too large", ErrorCode.Illegal);
                    }
                }
                else if (xPos < (objBitmapInfo.width + this.bitmapWidthIncrement))
                {
                    throw new PosControlException("Bitmap Image too large", ErrorCode.Illegal);
                }

                // Rows are rounded up to whole bytes as elsewhere: a 10-dot-wide bitmap gives 2
                // bytes per row.
                int totalBytes = (bmpWidth + 7) / 8;

                // x is the caller's bmpXPos, not derived from any alignment; y is the shared yPos,
                // which this method leaves unchanged.
                string cmd = "EG " + totalBytes + " " + bmpHeight + " " + bmpXPos + " " + this.yPos + " " + data.ToString().ToUpper() + "\r\n";
                this.formattedData.Append(cmd);

                // Instead of moving down, currentXPos advances by the bitmap width plus
                // bitmapWidthIncrement: a 200-dot bitmap with an increment of 8 moves it 208 dots
                // to the right.
                this.currentXPos = this.currentXPos + objBitmapInfo.width + this.bitmapWidthIncrement;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to form bitmap wrap
        /// </summary>
        /// <param name="bitmapNumber"></param>
        /// <param name="objBitmapInfo"></param>
        private void FormBitmapWrap(int bitmapNumber, BitmapInfo objBitmapInfo)
        {
            try
            {
                // Only -1, -2 and -3 record anything; any other alignment adds no marker. Each
                // marker is the bitmap number between ctrlCharBmpIdentifier and
                // ctrlCharBmpEndIdentifier, appended to that column's text; for example, bitmap 3
                // centered adds the identifier, "3" and the end identifier to centerText.
                switch (objBitmapInfo.alignment)
                {
                    // Left
                    case -1:
                        this.leftText.Append(this.ctrlCharBmpIdentifier).Append(bitmapNumber.ToString()).Append(this.ctrlCharBmpEndIdentifier);
                        break;
                    // Center
                    case -2:
                        this.centerText.Append(this.ctrlCharBmpIdentifier).Append(bitmapNumber.ToString()).Append(this.ctrlCharBmpEndIdentifier);
                        break;
                    // Right
                    case -3:
                        this.rightText.Append(this.ctrlCharBmpIdentifier).Append(bitmapNumber.ToString()).Append(this.ctrlCharBmpEndIdentifier);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to verify bitmap format
        /// </summary>
        /// <param name="baseImage"></param>
        private static void VerifyBitmapFormat(Bitmap baseImage)
        {
            try
            {
                // Only 1-bit indexed images pass; an 8-bit or 24-bit image, even one showing only
                // black and white, throws BadImageFormatException rather than PosControlException.
                if (baseImage.PixelFormat != PixelFormat.Format1bppIndexed)
                {
                    throw new BadImageFormatException("Image must be monochrome");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to get the graphic data of a monochrome bitmap: its rows top to bottom, each as
        /// hex bytes of eight dots, the first dot in the high bit, a bit set for a dark dot.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="baseImage"></param>
        /// <returns>hex string of the bitmap</returns>
        protected string GetBitmapString(string fileName, Bitmap baseImage)
        {
            // The format is verified first, so an image that is not 1-bit fails before any pixel
            // is read.
            VerifyBitmapFormat(baseImage);
            // Rows are padded to whole bytes: a width of 10 gives 2 bytes per row, and the bits
            // for x = 10 to 15 stay 0.
            int bitmapBytes = (baseImage.Width + 7) / 8;
            // The capacity is exact: two hex digits per byte, for bytes-per-row times height
            // bytes.
            StringBuilder hex = new StringBuilder(bitmapBytes * baseImage.Height * 2);
            for (int y = 0; y < baseImage.Height; y++)
            {
                for (int b = 0; b < bitmapBytes; b++)
                {
                    int value = 0;
                    // Bits fill from the high end. Dark pixels at x = 0 and x = 9 of a 10-wide row
                    // set 0x80 in the first byte and 0x40 in the second, giving "8040".
                    for (int bit = 0; bit < 8; bit++)
                    {
                        int x = b * 8 + bit;
                        // A pixel counts as dark when its brightness is below 0.5. GetPixel
                        // returns the palette colour, so the result depends on the palette
                        // entries, not on the index. The x < Width test keeps the padding bits
                        // clear and stops reads past the row's end.
                        if (x < baseImage.Width && baseImage.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            value |= 0x80 >> bit;
                        }
                    }
                    // Rows follow one another with no separator, so the bytes-per-row count
                    // written beside the data is the only row boundary.
                    hex.Append(value.ToString("X2"));
                }
            }
            return hex.ToString();
        }

        /// <summary>
        /// Method to form the EG command of a bitmap placed by its alignment across the page
        /// width, as PrintBitmapUsingESC places a stored one; moves yPos below it.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="baseImage"></param>
        /// <param name="alignment"></param>
        /// <returns>EG command</returns>
        protected string ConvertBitmapToString(string fileName, Bitmap baseImage, int alignment)
        {
            // The image is wrapped in a BitmapInfo so it goes through the same size check and
            // alignment as a stored bitmap.
            BitmapInfo objBitmapInfo = new BitmapInfo();
            objBitmapInfo.graphicData = GetBitmapString(fileName, baseImage);
            objBitmapInfo.width = baseImage.Width;
            objBitmapInfo.height = baseImage.Height;
            objBitmapInfo.alignment = alignment;
            // PrintBitmapUsingESC appends to formattedData, so the buffer is swapped for an empty
            // one to capture just this command. finally restores the original even when the size
            // check throws. yPos is not restored, so after success it stays moved down by the
            // image height.
            StringBuilder savedData = this.formattedData;
            this.formattedData = new StringBuilder();
            try
            {
                PrintBitmapUsingESC(objBitmapInfo);
                return this.formattedData.ToString();
            }
            finally
            {
                this.formattedData = savedData;
            }
        }

        /// <summary>
        /// Method to form the EG command of a bitmap placed by its alignment within the page mode
        /// print area; moves yPos below it.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="baseImage"></param>
        /// <param name="alignment"></param>
        /// <returns>EG command</returns>
        protected string ConvertBitmapToStringPage(string fileName, Bitmap baseImage, int alignment)
        {
            string data = GetBitmapString(fileName, baseImage);
            int xLoc;
            // Positions are relative to the page-mode area: with pgXPos 50, pgWidth 400 and a
            // 100-dot image, right gives 350 and center gives 50 + 150 = 200; any other alignment
            // gives pgXPos plus pgHorPos.
            switch (alignment)
            {
                // Right
                case -3:
                    xLoc = this.pgXPos + this.pgWidth - baseImage.Width;
                    break;
                // Center
                case -2:
                    xLoc = this.pgXPos + (this.pgWidth - baseImage.Width) / 2;
                    break;
                default:
                    xLoc = this.pgXPos + this.pgHorPos;
                    break;
            }
            // Same EG line shape as PrintBitmapUsingESC, but no fit check is made; the hex is
            // already upper case from the "X2" format.
            string cmd = "EG " + ((baseImage.Width + 7) / 8) + " " + baseImage.Height + " " + xLoc + " " + this.yPos + " " + data + "\r\n";
            // yPos moves only after the command is built, so the command carries the y at which
            // the bitmap starts.
            this.yPos += baseImage.Height;
            return cmd;
        }

        /// <summary>
        /// Method to print bitmap
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="alignment"></param>
        /// <returns>formatted string</returns>
        protected string PrintBitmap(string fileName, int alignment)
        {
            string resultString;
            try
            {
                // As in page mode, the image is loaded before its extension is checked, so a
                // missing file fails here first.
                Bitmap baseImage = new Bitmap(fileName);

                // Raise exception if bitmap not in .bmp format
                string dotext = Path.GetExtension(fileName).ToUpper();

                if (dotext != ".BMP")
                {
                    throw new PosControlException("Bad Format", ErrorCode.Extended, PosPrinter.ExtendedErrorBadFormat);
                }

                // Unlike PrintBitmapPageMode, this goes through PrintBitmapUsingESC, so a bitmap
                // that does not fit the page or label throws ErrorCode.Illegal.
                resultString = this.ConvertBitmapToString(fileName, baseImage, alignment);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resultString;
        }
        #endregion Barcode Methods

        #region CPCL commands

        /// <summary>
        /// Method to return barcode type.
        /// </summary>
        /// <param name="symbology"></param>
        private string GetBarcodeType(BarCodeSymbology symbology)
        {
            string strResult;
            try
            {
                // Each supported symbology returns its name in upper case; a symbology without a
                // case never reaches the return.
                strResult = string.Empty;

                switch (symbology)
                {
                    case BarCodeSymbology.Codabar:
                        strResult = "CODABAR";
                        break;

                    case BarCodeSymbology.Code128:
                        strResult = "CODE128";
                        break;

                    case BarCodeSymbology.Code128Parsed:
                        strResult = "CODE128PARSED";
                        break;

                    case BarCodeSymbology.Code39:
                        strResult = "CODE39";
                        break;

                    case BarCodeSymbology.Code93:
                        strResult = "CODE93";
                        break;

                    case BarCodeSymbology.Ean128:
                        strResult = "EAN128";
                        break;

                    case BarCodeSymbology.Ean13S:
                        strResult = "EAN13S";
                        break;

                    case BarCodeSymbology.Ean8S:
                        strResult = "EAN8S";
                        break;

                    case BarCodeSymbology.EanJan8:
                        strResult = "EANJAN8";
                        break;

                    case BarCodeSymbology.EanJan13:
                        strResult = "EANJAN13";
                        break;

                    case BarCodeSymbology.Itf:
                        strResult = "ITF";
                        break;

                    case BarCodeSymbology.MaxiCode:
                        strResult = "MAXICODE";
                        break;

                    case BarCodeSymbology.Pdf417:
                        strResult = "PDF417";
                        break;

                    case BarCodeSymbology.Rss14:
                        strResult = "RSS14";
                        break;

                    case BarCodeSymbology.RssExpanded:
                        strResult = "RSSEXPANDED";
                        break;

                    case BarCodeSymbology.Upca:
                        strResult = "UPCA";
                        break;

                    case BarCodeSymbology.Upcas:
                        strResult = "UPCAS";
                        break;

                    case BarCodeSymbology.Upce:
                        strResult = "UPCE";
                        break;

                    case BarCodeSymbology.Upces:
                        strResult = "UPCES";
                        break;

                    case BarCodeSymbology.Upcd2:
                        strResult = "UPCD2";
                        break;

                    case BarCodeSymbology.Upcd5:
                        strResult = "UPCD5";
                        break;

                    case BarCodeSymbology.Ocra:
                        strResult = "OCRA";
                        break;

                    // Symbologies without a case throw ErrorCode.Illegal; TF, Upcd1, Upcd3, Upcd4
                    // and Ocrb, which GetBarcodeSymbology can produce, all land here.
                    default:
                        throw new PosControlException("Symbology Type " + symbology.ToString() + " not supported", ErrorCode.Illegal);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strResult;
        }

        /// <summary>
        /// Method to check validate data escape sequence values.
        /// </summary>
        /// <param name="escChar"></param>
        /// <param name="hashValue"></param>
        private void CheckValidateDataException(string escChar, int hashValue)
        {
            try
            {
                // valueN and flagChk are read from fields, so they must hold this sequence's
                // values before the call, while hashValue arrives as an argument.
                switch (escChar)
                {
                    // Checks of this kind pass whenever the matching CapRec capability is true,
                    // and fail with ErrorCode.Failure when it is false.
                    case "P":
                        if (!this.CapRecPaperCut)
                        {
                            throw new PosControlException("Cut operation not supported", ErrorCode.Failure);
                        }

                        break;
                    case "sL":
                        if (!this.CapRecStamp)
                        {
                            throw new PosControlException("Fire stamp operation not supported", ErrorCode.Failure);
                        }

                        break;
                    case "B":
                        if (!this.CapRecBitmap)
                        {
                            throw new PosControlException("Bitmap print not supported", ErrorCode.Failure);
                        }

                        // Bitmap numbers above 20 are refused and 20 itself passes; rotation modes
                        // Left90, Right90 and Rotate180 refuse bitmaps with ErrorCode.Illegal
                        // rather than Failure.
                        if (this.valueN > 20)
                        {
                            throw new PosControlException("Invalid Bitmap Number", ErrorCode.Failure);
                        }

                        if (this.rotationMode == "Left90" || this.rotationMode == "Right90" || this.rotationMode == "Rotate180")
                        {
                            throw new PosControlException("Bitmap rotation not supported", ErrorCode.Illegal);
                        }

                        break;
                    case "rF":
                        // Reverse feed, reverse video, shading, RGB colour, subscript, superscript
                        // and "sP" throw unconditionally, whatever the capabilities.
                        throw new PosControlException("Reverse feed operation not supported", ErrorCode.Failure);
                    case "bC":
                        if (!this.CapRecBold)
                        {
                            throw new PosControlException("Bold operation not supported", ErrorCode.Failure);
                        }

                        // Shared rule for escapes that take no number: the sequence passes only
                        // when valueN is not positive and, if valueN is 0, flagChk is false. So
                        // valueN 3, or valueN 0 with flagChk set, throws.
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|bC", ErrorCode.Illegal);
                        }

                        break;
                    case "!bC":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|!bC", ErrorCode.Illegal);
                        }

                        break;
                    case "!uC":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|!uC", ErrorCode.Illegal);
                        }

                        break;
                    case "uC":
                        // Here only the 0-with-flagChk case is refused, so a positive valueN
                        // passes for "uC". The syntax test runs before the capability test, which
                        // decides which message is raised.
                        if (this.flagChk && this.valueN == 0)
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|uC", ErrorCode.Illegal);
                        }
                        else if (!this.CapRecUnderline)
                        {
                            throw new PosControlException("Underline font operation not supported", ErrorCode.Failure);
                        }

                        break;
                    case "iC":
                        if (!this.CapRecItalic)
                        {
                            throw new PosControlException("Italics font operation not supported", ErrorCode.Failure);
                        }

                        break;
                    case "rC":
                        if (!this.CapRec2Color)
                        {
                            throw new PosControlException("Alternate color not supported", ErrorCode.Failure);
                        }

                        break;
                    case "rvC":
                        throw new PosControlException("Reverse video operation not supported", ErrorCode.Failure);
                    case "sC":
                        throw new PosControlException("Shading operation not supported", ErrorCode.Failure);
                    case "C":
                        // hashValue 2, 3 and 4 need double wide, double high and both; 1 passes
                        // without a check, and 0 or anything above 4 throws. Negative values match
                        // no branch and pass.
                        if (hashValue == 2)
                        {
                            if (!this.CapRecDWide)
                            {
                                throw new PosControlException("Double wide characters not supported", ErrorCode.Failure);
                            }
                        }
                        else if (hashValue == 3)
                        {
                            if (!this.CapRecDHigh)
                            {
                                throw new PosControlException("Double high characters not supported", ErrorCode.Failure);
                            }
                        }
                        else if (hashValue == 4)
                        {
                            if (!this.CapRecDWideDHigh)
                            {
                                throw new PosControlException("Double high/wide characters not supported", ErrorCode.Failure);
                            }
                        }
                        else if (hashValue > 4 || hashValue == 0)
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|#C", ErrorCode.Failure);
                        }

                        break;
                    case "fC":
                        throw new PosControlException("RGB color operation not supported", ErrorCode.Failure);
                    case "tbC":
                        throw new PosControlException("Subscript characters not supported", ErrorCode.Failure);
                    case "tpC":
                        throw new PosControlException("Superscript characters not supported", ErrorCode.Failure);
                    case "E":
                        // Only 0 is refused for "E"; any other value, negative included, passes.
                        if (this.valueN == 0)
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|#E", ErrorCode.Failure);
                        }

                        break;
                    case "cA":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|cA", ErrorCode.Failure);
                        }

                        break;
                    case "rA":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|rA", ErrorCode.Failure);
                        }

                        break;
                    case "lA":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|lA", ErrorCode.Failure);
                        }

                        break;
                    case "bL":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|bL", ErrorCode.Failure);
                        }

                        break;
                    case "tL":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|tL", ErrorCode.Failure);
                        }

                        break;
                    case "N":
                        if (this.valueN > 0 || (this.flagChk && this.valueN == 0))
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|N", ErrorCode.Failure);
                        }

                        break;
                    case "vC":
                        // The inclusive range is 1 to 16: 16 passes, while 0 and 17 throw.
                        if (this.valueN < 1 || this.valueN > 16)
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|#vC", ErrorCode.Failure);
                        }

                        break;
                    case "hC":
                        if (this.valueN < 1 || this.valueN > 16)
                        {
                            throw new PosControlException("Invalid Escape Sequence - ESC|#hC", ErrorCode.Failure);
                        }

                        break;
                    case "sP":
                        throw new PosControlException("Fire stamp operation not supported - ESC|#sP", ErrorCode.Failure);
                    case "fP":
                        if (!this.CapRecPaperCut)
                        {
                            throw new PosControlException("Cut operation not supported", ErrorCode.Failure);
                        }

                        break;
                    // This label sits before the last cases but, as in any C# switch, it runs only
                    // when no label matches; "fT", "uF", "lF" and "R" pass with no check.
                    default:
                        throw new PosControlException("Invalid Escape Sequence", ErrorCode.Failure);
                    case "fT":
                    case "uF":
                    case "lF":
                    case "R":
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Load the bitmap
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <returns>formatted data bitmap bytes</returns>
        public string LoadBitmap(string fileName)
        {
            try
            {
                // Reads the whole file as text through a StreamReader with its default encoding
                // and returns it as one string; ConvertTransactionModeCollectionintoXML puts that
                // string into a column.
                FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
                StreamReader srFile = new StreamReader(fileStream);
                string loadfile = srFile.ReadToEnd();

                srFile.Close();
                fileStream.Close();
                return loadfile;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Convert the PrintOperationCollection to XML.
        /// </summary>
        /// <param name="collection">PrintOperation collection</param>
        /// <returns>PrintOpeation converted to XML</returns>
        private string ConvertTransactionModeCollectionintoXML(PrintOperationCollection collection)
        {
            PrintOperation printOperation;
            // Builds one untyped table of ten string columns: the operation name, then up to nine
            // arguments. Columns an operation does not set stay empty in its row.
            DataSet ds = new DataSet();
            DataTable objDt = new DataTable();
            int i;
            DataColumn C0 = new DataColumn("OprnName", typeof(string));
            DataColumn C1 = new DataColumn("FirstArg", typeof(string));
            DataColumn C2 = new DataColumn("SecondArg", typeof(string));
            DataColumn C3 = new DataColumn("ThirdArg", typeof(string));
            DataColumn C4 = new DataColumn("FourthArg", typeof(string));
            DataColumn C5 = new DataColumn("FifthArg", typeof(string));
            DataColumn C6 = new DataColumn("SixthArg", typeof(string));
            DataColumn C7 = new DataColumn("SeventhArg", typeof(string));
            DataColumn C8 = new DataColumn("EighthArg", typeof(string));
            DataColumn C9 = new DataColumn("NinthArg", typeof(string));

            objDt.Columns.Add(C0);
            objDt.Columns.Add(C1);
            objDt.Columns.Add(C2);
            objDt.Columns.Add(C3);
            objDt.Columns.Add(C4);
            objDt.Columns.Add(C5);
            objDt.Columns.Add(C6);
            objDt.Columns.Add(C7);
            objDt.Columns.Add(C8);
            objDt.Columns.Add(C9);

            // Rows are added in collection order, so the XML lists operations in the order they
            // were queued.
            for (i = 0; i < collection.Count; i++)
            {
                printOperation = collection[i];
                // The switch keys on the text after the last dot of ToString(); an operation whose
                // name matches none of the five cases adds no row.
                string className = printOperation.ToString().Substring(printOperation.ToString().LastIndexOf(".") + 1);

                switch (className)
                {
                    case "PageModePrintOperation":
                        {
                            DataRow objDr = objDt.NewRow();
                            PageModePrintOperation pageOpn = (PageModePrintOperation)printOperation;

                            objDr[0] = "PAGEMODE";
                            objDr[1] = string.Empty;
                            // Page-mode operations nest: ConvertPageModeCollectionintoXML turns
                            // their own collection into XML, which is stored as text in the
                            // SecondArg column.
                            objDr[2] = this.ConvertPageModeCollectionintoXML(pageOpn.Collection);
                            objDt.Rows.Add(objDr);
                            break;
                        }
                    case "PrintBarCodeOperation":
                        {
                            PrintBarCodeOperation barOperation = (PrintBarCodeOperation)printOperation;
                            DataRow Dr = objDt.NewRow();
                            // BARCODE columns 1 to 7 hold station, data, symbology, height, width,
                            // alignment and text position, each stored through ToString.
                            Dr[0] = "BARCODE";
                            Dr[1] = barOperation.Station.ToString();
                            Dr[2] = barOperation.Data.ToString();
                            Dr[3] = barOperation.Symbology.ToString();
                            Dr[4] = barOperation.Height.ToString();
                            Dr[5] = barOperation.Width.ToString();
                            Dr[6] = barOperation.Alignment.ToString();
                            Dr[7] = barOperation.TextPosition.ToString();
                            objDt.Rows.Add(Dr);
                            break;
                        }

                    case "PrintNormalOperation":
                        {
                            PrintNormalOperation nmlOpertion = (PrintNormalOperation)printOperation;
                            DataRow Dr = objDt.NewRow();

                            // A NORMAL row carries only station and data; columns 3 to 9 stay
                            // empty.
                            Dr[0] = "NORMAL";
                            Dr[1] = nmlOpertion.Station.ToString();
                            Dr[2] = nmlOpertion.Data.ToString();
                            objDt.Rows.Add(Dr);
                            break;
                        }
                    case "PrintBitmapOperation":
                        {
                            PrintBitmapOperation bitmapOpn = (PrintBitmapOperation)printOperation;
                            DataRow Dr = objDt.NewRow();

                            Dr[0] = "BITMAP";
                            Dr[1] = bitmapOpn.Station.ToString();
                            Dr[2] = bitmapOpn.FileName.ToString();
                            Dr[3] = bitmapOpn.Width.ToString();
                            Dr[4] = bitmapOpn.Alignment.ToString();
                            // The file's full text is embedded in the row through LoadBitmap, so
                            // the file must be readable when the transaction is converted; its
                            // name sits in column 2.
                            Dr[5] = this.LoadBitmap(bitmapOpn.FileName.ToString());
                            objDt.Rows.Add(Dr);
                            break;
                        }
                    case "CutPaperOperation":
                        {
                            CutPaperOperation cutOpn = (CutPaperOperation)printOperation;
                            DataRow Dr = objDt.NewRow();

                            Dr[0] = "CUTPAPER";
                            // Only the cut percentage is stored, in column 1; no station is
                            // recorded for a cut.
                            Dr[1] = cutOpn.Percentage;
                            objDt.Rows.Add(Dr);
                        }

                        break;
                }
            }

            ds.Tables.Add(objDt);
            // GetXml writes the DataSet's data as XML without a schema, so the table and row
            // layout above is the format that readers of this string see.
            string objDS = ds.GetXml();

            return objDS;
        }

        #endregion CPCL commands
    }
}
