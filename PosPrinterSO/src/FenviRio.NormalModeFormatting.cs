/*
 * Turns UPOS print data in normal line or page mode into printer command text, and loads the font
 * metrics that this layout uses. PrintWithNormalMode normalizes the line breaks and splits each
 * line at its escape sequences. Plain text goes to FormJustificationString, which queues it with
 * the current attributes in a left, center or right buffer, and escape pieces go to
 * UPOSParserWithNormal. CPCLFormatterNormal acts on one parsed escape code and its valueN,
 * changing the shared font, scale, bold, underline and justification state before it queues the
 * text that follows. BarcodeDataForm places a barcode and its readable text, then moves yPos or
 * currentXPos past them. All of these methods share formattedData, the position fields and
 * rotationMode.
 */
using System;
using System.Collections.Generic;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using System.Text;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;

namespace PosPrinterSO
{    
    /// <summary>
    /// Service Object for Zebra CPCL printers.
    /// </summary>
    public partial class FenviRio : PosPrinterBase
    {
        #region Private Method

        /// <summary>
        /// Returns the whole of formattedData, not only the text from this call. In unrotated LINE
        /// mode the buffer is cleared first, so the result holds just this call's lines. In PAGE
        /// mode or when rotated, output keeps adding to earlier content, and PAGE mode ends by
        /// restoring the default page-mode state.
        /// </summary>
        private StringBuilder PrintWithNormalMode(string data, string option)
        {
            StringBuilder singleData;
            try
            {
                singleData = new StringBuilder();
                // Only unrotated LINE output starts from an empty buffer. Rotated or page output
                // keeps what earlier calls appended.
                if (option == "LINE" && rotationMode == string.Empty)
                    formattedData = new StringBuilder();

                string replaceString = string.Empty;

                // Strips trailing newLine characters and then one trailing literal backslash-n
                // pair, so a closing break does not add an empty line at the end.
                data = data.TrimEnd(newLine);
                if (data.EndsWith(@"\n"))
                    data = data.Remove(data.LastIndexOf(@"\n"), 2);
                // These steps turn CRLF, CR and the literal text \r into LF. They then collapse a
                // literal \n that sits next to a real LF into one break, and turn every remaining
                // LF into a literal \n. For example, "A\r\nB\nC" becomes "A\\nB\\nC", which holds
                // three lines.
                data = data.Replace("\r\n", "\n");
                data = data.Replace("\r", "\n");
                data = data.Replace(@"\r", "\n");
                data = data.Replace("\\n"+"\n", "\\n");
                data = data.Replace("\n"+"\\n", "\\n");
                data = data.Replace("\n", "\\n");
                // Each literal \n is swapped for the single character U+0001 so that Split can cut
                // on one char. Input that already contains U+0001 is also split at that point.
                replaceString = data.Replace("\\n", "\u0001");
                string[] splitData = replaceString.Split('\u0001');
                if (splitData.Length > 0)
                {
                    for (int fordata = 0; fordata < splitData.Length; fordata++)
                    {
                        // In unrotated LINE mode each line starts again at xPosDefault.
                        // curLineHeight is reset for every line so that the advance below uses
                        // that line's own height.
                        if (rotationMode == string.Empty && option == "LINE")
                            currentXPos = xPosDefault;
                        curLineHeight = lineHeight;

                        string modifiedStr = string.Empty;
                        // Both the text form "ESC|" and EscSymbol become char 27, so one split
                        // handles both. For example, "HiESC|bCBold" splits into "Hi" and "bCBold".
                        // Piece 0 is the text before any escape, and each later piece starts with
                        // an escape code.
                        modifiedStr = splitData[fordata].Replace(@"ESC|", "\u001B");
                        modifiedStr = modifiedStr.Replace(EscSymbol, "\u001B");
                        string[] escSeparateString = modifiedStr.Split((char)27);
                        // A line that is only the escape prefix is passed whole to FormDataNew
                        // with the current attributes. Splitting it would give only empty pieces,
                        // and those are skipped.
                        if (splitData[fordata] == @"ESC|")
                            FormDataNew(@"ESC|", curHorzScale, curHeightRatio,
                                curLineHeight, fontNumber, fontSize, charTotalWidth, isBold, underLineThickness);
                        else if (splitData[fordata] == EscSymbol)
                            FormDataNew(EscSymbol, curHorzScale, curHeightRatio,
                                curLineHeight, fontNumber, fontSize, charTotalWidth, isBold, underLineThickness);
                        else
                        {
                            for (int fordata1 = 0; fordata1 < escSeparateString.Length; fordata1++)
                            {
                                // A non-empty piece 0 is plain text and is queued with no line or
                                // unit feed. Empty pieces are ignored, and later pieces go to the
                                // escape parser along with the option.
                                if ((escSeparateString[0].ToString().Length > 0) && (fordata1 == 0))
                                {
                                    FormJustificationString(escSeparateString[0].ToString(), "0", "0");
                                }
                                else if (escSeparateString[fordata1].ToString().Length > 0)
                                    UPOSParserWithNormal(escSeparateString[fordata1].ToString(), option);
                            }
                        }
                        // After justification the cursor moves by curLineHeight times
                        // curHeightRatio, using the values the line's escapes left behind. For
                        // example, 24 × 2 moves yPos by 48. Left90 adds to currentXPos and Right90
                        // subtracts from it. Any other rotation value leaves the position
                        // unchanged and yPOSIncreased unset.
                        DoJustify(option);
                        switch (rotationMode.ToString())
                        {
                            case ("Left90"):
                                currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                yPOSIncreased = true;
                                break;

                            case ("Right90"):
                                currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                yPOSIncreased = true;
                                break;

                            case (""):
                                yPos = yPos + (curLineHeight * curHeightRatio);
                                yPOSIncreased = true;
                                break;
                        }
                        // Resets the height and ratio after the advance so that a tall line does
                        // not carry its size into the next line.
                        curLineHeight = lineHeight;
                        curHeightRatio = 1;
                    }// end of for loop
                }// end of outer if
                singleData.Append(formattedData.ToString());
                // This check ignores case, while other checks in this file compare against "PAGE"
                // or "LINE" exactly.
                if (option.ToUpper() == "PAGE")
                    ResetToDefaultPageMode();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return singleData;
        }

        /// <summary>
        /// Builds the command text for one barcode. It finds the usable area, takes the real size
        /// from BarcodeDetails, rejects sizes that do not fit, and lets the PrintOn helpers handle
        /// the position. It then works out the barcode and text coordinates from the rotation and
        /// alignment and emits the text and barcode in the order textPosition requires. The result
        /// always ends with a "LEFT" line, so later output is no longer right or center justified.
        /// </summary>
        private StringBuilder BarcodeDataForm(string data,BarCodeSymbology symbology,
            int height, int width, int alignment, BarCodeTextPosition textPosition, string option)
        {
            int xBarcodePos, yBarcodePos;
            int xTextPos, yTextPos;
            StringBuilder barcodecommandAfterTransfer;
            string barcodeType;
            StringBuilder barcodetextAfterTransfer, sbBarcodeVal;
            StringBuilder barcodeTextString;
            StringBuilder singlebarcodeData;
           
            try
            {
                xBarcodePos = 0;
                yBarcodePos = 0;

                // In LINE mode the area is the page less its default offsets and the media gap.
                // For example, pageWidth 576 and xPosDefault 16 give lbWidth 560. PAGE mode uses
                // the page-area fields and the horizontal and vertical offsets instead.
                int compWidth = pageWidth;
                int compHeight = labelLength;
                int lbStartX = xPosDefault;
                int lbWidth = pageWidth - xPosDefault;
                int lbHeight = labelLength - yPosDefault - nonContMediaGap;
                if (option == "PAGE")
                {
                    compWidth = pgWidth;
                    compHeight = pgHeight;
                    lbStartX = pgXPos + pgHorPos;
                    lbWidth = compWidth - pgHorPos;
                    lbHeight = pgHeight - pgVerPos - nonContMediaGap;
                }

                // BarcodeDetails fills barcodeActualWidth and barcodeActualHeight. When these are
                // positive they replace the caller's width and height in every later calculation.
                BarcodeDetails(data, symbology, height, width, textPosition);
                if (barcodeActualWidth > 0)
                    width = barcodeActualWidth;
                if (barcodeActualHeight > 0)
                    height = barcodeActualHeight;
                // Maxicode gets a fixed size based on dpi. For example, dpi 203 gives width 213
                // and height 203.
                if (symbology == BarCodeSymbology.Maxicode)
                {
                    width = Convert.ToInt32(dpi) + 10;
                    height = Convert.ToInt32(dpi);
                    barcodeActualHeight = height;
                }
                // On non-continuous media both dimensions must fit, and printed text needs another
                // defaultFontHeight of height. For example, lbHeight 400 with height 350,
                // increment 30 and font 24 needs 404, so the method throws.
                if (isContinuous == false)
                {
                    if (textPosition.ToString().ToUpper() ==
                        BarCodeTextPosition.None.ToString().ToUpper())
                    {
                        if ((lbWidth < (width + barcodeWidthIncrment)) ||
                           (lbHeight < (height + barcodeHeightIncrment)))
                            throw new PosControlException("Barcode too large",
                                ErrorCode.Illegal);
                    }
                    else
                        if ((lbWidth < (width + barcodeWidthIncrment)) ||
                        (lbHeight < (height + barcodeHeightIncrment + defaultFontHeight)))
                            throw new PosControlException("Barcode too large",
                                ErrorCode.Illegal);

                }
                
                
                // The width check applies to every kind of media, so continuous media also rejects
                // a barcode that is too wide. Its height is never checked.
                if ((lbWidth < (width + barcodeWidthIncrment)))
                    throw new PosControlException("Barcode too large",
                        ErrorCode.Illegal);
                
                // Non-continuous media accepts only no rotation or Left90, and any other rotation
                // throws. On continuous media, Left90 and PAGE each call their helper, both run
                // when both apply, and in other cases neither runs.
                if (isContinuous == false)
                {
                    if (rotationMode.ToUpper() == string.Empty)
                    {
                        if (option == "PAGE")
                            PrintOnPageMode(height + curLineHeight);
                        else
                            PrintOnNonContinuous(height + curLineHeight);
                    }
                    else if (rotationMode.ToUpper() == ("Left90").ToUpper())
                        PrintOnRotate(option, height + curLineHeight);
                    else
                        throw new PosControlException("Barcode rotation applicable " +
                            "only for Left90/BottomToTop direction", ErrorCode.Illegal);
                }
                else
                {
                    if (rotationMode.ToUpper() == ("Left90").ToUpper())
                        PrintOnRotate(option, height + curLineHeight);
                    if (option == "PAGE")
                        PrintOnPageMode(height + curLineHeight);
                }
              
                // The default text origin is the left edge of the area at the current yPos. The
                // Left90 branch replaces the x value.
                xTextPos = lbStartX;
                yTextPos = yPos;

                barcodecommandAfterTransfer = new StringBuilder();
                barcodeType = GetBarcodeType(symbology);
                // With Left90 the axes swap: x comes from currentXPos, and the alignment sets the
                // y position along the rotated line. For example, compHeight 800 with width 300,
                // centered, gives yPos 250. A value outside the enum is used as the raw y
                // coordinate, and yPos itself is overwritten.
                if (rotationMode.ToUpper() == ("Left90").ToUpper())
                {
                    xTextPos = currentXPos;
                    xBarcodePos = xTextPos;
                    yBarcodePos = yTextPos;
                    if (Convert.ToInt32(width) > 0)
                    {
                        switch (alignment)
                        {
                            case (int)BarCodeAlignment.Right:
                                yPos = (compHeight - Convert.ToInt32(width));
                                break;
                            case (int)BarCodeAlignment.Center:
                                yPos =
                                    (compHeight / 2) - (Convert.ToInt32(width) / 2);
                                break;
                            case (int)BarCodeAlignment.Left:
                                yPos = compHeight;
                                break;
                            default:
                                yPos = alignment;
                                break;
                        }
                        yBarcodePos = yPos;
                    }
                    // Text above a rotated barcode pushes the barcode along x by defaultFontHeight
                    // to make room for the text.
                    if (textPosition.ToString().ToUpper() == ("Above").ToUpper())
                    {
                        xBarcodePos = xTextPos + defaultFontHeight;
                    }
                    else
                        xBarcodePos = xTextPos;
                }
                if (rotationMode.ToUpper() != ("Left90").ToUpper())
                {
                    // For most symbologies, Right and Center alignment are done with a RIGHT or
                    // CENTER justification line placed before the barcode command, and Maxicode
                    // right alignment uses compWidth - 10. A value outside the enum is used as the
                    // raw x coordinate.
                    if ((barcodeType != "PDF417") && (barcodeType != "RSSEXPANDED")
                        && (barcodeType != "RSS14"))
                    {
                        switch (alignment)
                        {
                            case (int)BarCodeAlignment.Right:
                                {
                                    if (symbology == BarCodeSymbology.Maxicode)
                                    {
                                        barcodecommandAfterTransfer.Append(@"RIGHT ").
                                            Append(compWidth - 10).Append("\r\n");
                                    }
                                    else
                                    {
                                        barcodecommandAfterTransfer.Append(@"RIGHT ").Append(compWidth).
                                            Append("\r\n");
                                    }
                                }
                                break;
                            case (int)BarCodeAlignment.Center:
                                barcodecommandAfterTransfer.Append(@"CENTER ").Append(compWidth).
                                    Append("\r\n");
                                break;
                            case (int)BarCodeAlignment.Left:
                                xBarcodePos = xTextPos;
                                break;
                            default:
                                xBarcodePos = alignment;
                                break;
                        }
                    }
                    else
                    {
                        // PDF417, RSS expanded and RSS14 use a fixed width of 250 and an explicit
                        // x position. For example, compWidth 560 centered gives 280 - 125 = 155,
                        // and right aligned gives 310.
                        width = 250;
                        if (Convert.ToInt32(width) > 0)
                        {
                            switch (alignment)
                            {
                                case (int)BarCodeAlignment.Right:
                                    xBarcodePos = (compWidth - (Convert.ToInt32(width)));
                                    break;
                                case (int)BarCodeAlignment.Center:
                                    xBarcodePos = (
                                        (compWidth / 2) - (Convert.ToInt32(width) / 2));
                                    break;
                                case (int)BarCodeAlignment.Left:
                                    xBarcodePos = compWidth;
                                    break;
                                default:
                                    xBarcodePos = alignment;
                                    break;
                            }
                        }
                    }
                    // Text above the barcode pushes the barcode down by defaultFontHeight, and the
                    // text stays at yPos.
                    if (textPosition.ToString().ToUpper() == ("Above").ToUpper())
                        yBarcodePos = yPos + defaultFontHeight;
                    else
                        yBarcodePos = yPos;
                    yTextPos = yPos;
                }     
                // The readable text has its own justification line, so the text and the barcode
                // can each carry their own RIGHT or CENTER command. A value outside the enum is
                // used as the raw text x.
                barcodetextAfterTransfer = new StringBuilder();
                if (rotationMode.ToUpper() != ("Left90").ToUpper())
                {
                    switch (alignment)
                    {
                        case (int)BarCodeAlignment.Right:
                            barcodetextAfterTransfer.Append(@"RIGHT ").Append(compWidth).
                                Append("\r\n");
                            break;
                        case (int)BarCodeAlignment.Center:
                            barcodetextAfterTransfer.Append(@"CENTER ").Append(compWidth).
                                Append("\r\n");
                            break;
                        case (int)BarCodeAlignment.Left:
                            xBarcodePos = xTextPos;
                            break;
                        default:
                            xTextPos = alignment;
                            break;
                    }
                }
                else
                {
                    // When rotated, the text's y comes from its length in characters. For example,
                    // 10 chars × 12 dots on compHeight 800, centered, gives 400 - 60 = 340.
                    switch (alignment)
                    {
                        case (int)BarCodeAlignment.Right:
                            yTextPos = compHeight - (data.Length * charTotalWidth);
                            break;
                        case (int)BarCodeAlignment.Center:
                            yTextPos = (
                                (compHeight / 2) - ((data.Length * charTotalWidth) / 2)
                                );
                            break;
                        case (int)BarCodeAlignment.Left:
                            yTextPos = compHeight;
                            break;
                        default:
                            yTextPos = alignment;
                            break;
                    }
                }
                // The barcode command is built from the final type, coordinates and size, and it
                // is appended after any justification line written above.
                sbBarcodeVal = new StringBuilder();
                sbBarcodeVal = BarcodeCommandForm(barcodeType, data, xBarcodePos,
                    yBarcodePos, width, height);

                barcodecommandAfterTransfer.Append(sbBarcodeVal);
                barcodeTextString = new StringBuilder();
                // Rotated text uses the T90 command so that it follows the barcode's direction.
                string barcodePrintMode = "T ";
                if (rotationMode.ToUpper() == ("Left90").ToUpper())
                    barcodePrintMode = "T90 ";
                // ABOVE writes the text first and then the barcode. SETMAG 1 1 prints the text at
                // normal size, and SETMAG 2 2 is restored afterwards when font index 1 is active.
                // For example, yTextPos 100 with fontHeight 24, height 80 and increment 10 moves
                // yPos to 214.
                switch (textPosition.ToString().ToUpper())
                {
                    case "ABOVE":
                        barcodetextAfterTransfer.Append("SETMAG 1 1 \r\n");
                        barcodetextAfterTransfer.Append(barcodePrintMode).
                            Append(defaultfontNumber).
                            Append(" ").Append(fontSize).Append(" ").Append(xTextPos).
                                Append(" ").Append(yTextPos).Append(" ").
                                Append(data).Append("\r\n");
                        if (currentFontIndex == 1)
                            barcodetextAfterTransfer.Append("SETMAG 2 2 \r\n");
                        barcodeTextString.Append(barcodetextAfterTransfer.ToString());
                        barcodeTextString.Append(barcodecommandAfterTransfer.ToString());
                        barcodeTextString.Append("\r\n");
                        if (rotationMode.ToUpper() != ("Left90").ToUpper())
                            yPos = yTextPos + fontHeight + height + barcodeHeightIncrment;
                        else
                            currentXPos = xTextPos + fontHeight + height + barcodeHeightIncrment;
                        break;

                    // BELOW moves the text past the barcode's height and writes it after the
                    // barcode, then moves the position past the text.
                    case "BELOW":
                        if (rotationMode.ToUpper() != ("Left90").ToUpper())
                            yTextPos += height;
                        else
                            xTextPos += height;
                        barcodeTextString.Append(barcodecommandAfterTransfer.ToString());
                        barcodeTextString.Append("\r\n");
                        barcodetextAfterTransfer.Append("SETMAG 1 1 \r\n");
                        barcodetextAfterTransfer.Append(barcodePrintMode).
                            Append(defaultfontNumber).
                            Append(" ").Append(fontSize).Append(" ").Append(xTextPos).
                                Append(" ").Append(yTextPos).Append(" ").
                                Append(data).Append("\r\n");
                        if (currentFontIndex == 1)
                            barcodetextAfterTransfer.Append("SETMAG 2 2 \r\n");
                        barcodeTextString.Append(barcodetextAfterTransfer.ToString());
                        if (rotationMode.ToUpper() != ("Left90").ToUpper())
                            yPos = yTextPos + fontHeight + barcodeHeightIncrment;
                        else
                            currentXPos = xTextPos + fontHeight + barcodeHeightIncrment;
                        break;

                    // With no text, only the barcode is written, and the position moves by its
                    // height plus the increment.
                    default:
                        if (rotationMode.ToUpper() != ("Left90").ToUpper())
                            yPos = yTextPos + height + barcodeHeightIncrment;
                        else
                            currentXPos = xTextPos + height + barcodeHeightIncrment;
                        barcodeTextString.Append(barcodecommandAfterTransfer.ToString());
                        barcodeTextString.Append("\r\n");
                        break;
                }
                singlebarcodeData = new StringBuilder();
                singlebarcodeData.Append(barcodeTextString.ToString());
                // Ends with LEFT so that text queued afterwards is not still right or center
                // justified.
                singlebarcodeData.Append("LEFT ").Append("\r\n");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return singlebarcodeData;
        }

        /// <summary>
        /// Appends one record to the buffer chosen by currentJustify: 1 is left, 2 is center and
        /// any other value is right. The record has 11 columns, each followed by
        /// ctrlCharColSeparator, in this order: data, horizontal scale, vertical scale, line feed,
        /// unit feed, bold, font number, font size, char width, line height and underline. A row
        /// separator closes it. The record copies the state at the moment of the call, so attribute
        /// changes must be made before this method is called.
        /// </summary>
        private void FormJustificationString(string data, string lineFeed,
            string unitFeed)
        {
            try
            {
                if (currentJustify == 1)
                {
                    leftText.Append(data).Append(ctrlCharColSeparator);
                    leftText.Append(curHorzScale).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(curVertScale).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(lineFeed).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(unitFeed).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(isBold.ToString()).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(fontNumber).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(fontSize).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(charTotalWidth).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(lineHeight).Append(ctrlCharColSeparator.ToString());
                    leftText.Append(underLineThickness).Append(ctrlCharColSeparator.ToString());                    
                    leftText.Append(ctrlCharRowSeparator.ToString());
                }
                else if (currentJustify == 2)
                {
                    centerText.Append(data).Append(ctrlCharColSeparator);
                    centerText.Append(curHorzScale).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(curVertScale).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(lineFeed).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(unitFeed).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(isBold.ToString()).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(fontNumber).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(fontSize).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(charTotalWidth).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(lineHeight).Append(ctrlCharColSeparator.ToString());
                    centerText.Append(underLineThickness).Append(ctrlCharColSeparator.ToString());                    
                    centerText.Append(ctrlCharRowSeparator.ToString());
                }
                else
                {
                    rightText.Append(data).Append(ctrlCharColSeparator);
                    rightText.Append(curHorzScale).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(curVertScale).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(lineFeed).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(unitFeed).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(isBold.ToString()).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(fontNumber).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(fontSize).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(charTotalWidth).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(lineHeight).Append(ctrlCharColSeparator.ToString());
                    rightText.Append(underLineThickness).Append(ctrlCharColSeparator.ToString());                  
                    rightText.Append(ctrlCharRowSeparator.ToString());
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Loads font index from hsFont into the current font fields and recomputes the receipt
        /// line properties from it. The callers in this file check ContainsKey first.
        /// currentFontIndex is set last, so it changes only after the metrics and line properties
        /// have been applied.
        /// </summary>
        private void FontInitialize(int index)
        {
            try
            {
                FontTypeFace objLocaLFontTypeFace = (FontTypeFace)hsFont[index];
                fontNumber = objLocaLFontTypeFace.fontNumber;
                fontSize = objLocaLFontTypeFace.fontSize;
                fontHeight = objLocaLFontTypeFace.fontHeight;
                fontWidth = objLocaLFontTypeFace.fontWidth;
                lineHeight = objLocaLFontTypeFace.lineHeight;
                charGapWidth = objLocaLFontTypeFace.charGapWidth;
                charTotalWidth = objLocaLFontTypeFace.totalCharWidth;
                SetReceiptLineProperties(objLocaLFontTypeFace);
                currentFontIndex = index;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Acts on one escape code, escSeq, using the number already parsed into valueN. data is
        /// the text that followed the escape. Most cases treat a valueN of 0 as 1, change the
        /// shared state and then queue data, so that the text carries the new attributes.
        /// </summary>
        private void CPCLFormatterNormal(string data, string escSeq, string option)
        {
            try
            {
                int loc;

                switch (escSeq)
                {
                    case "P":
                        if (valueN == 0)
                            valueN = 1;
                        // Sends valueN to CutPaperImpl without queuing the text that follows.
                        CutPaperImpl(valueN);
                        break;

                    // Feeds recLinesToPaperCut lines and then cuts with 100. When no text follows,
                    // the record carries one line fewer. For example, 5 becomes 4.
                    case "fP":
                        if (valueN == 0)
                            valueN = 1;
                        loc = recLinesToPaperCut;
                        if (data.Length == 0)
                            loc = loc - 1;
                        FormJustificationString(data, loc.ToString(), "0");
                        CutPaperImpl(100);
                        break;

                    // Feeds valueN lines, one fewer when no text follows, and then cuts with 100.
                    case "sP":
                        if (valueN == 0)
                            valueN = 1;
                        loc = valueN;
                        if (data.Length == 0)
                            loc = loc - 1;
                        FormJustificationString(data, loc.ToString(), "0");
                        CutPaperImpl(100);
                        break;

                    // valueN is a 1-based bitmap number. A number above the array length is
                    // ignored, a null graphic throws, and an empty graphic is skipped along with
                    // its text. Each stored bitmap gets the next bmpNumberIncr key, so hsBitmap
                    // keys never repeat.
                    case "B":
                        if (valueN == 0)
                            valueN = 1;
                        if (objBitmapInfo.Length >= valueN)
                        {
                            if (objBitmapInfo[valueN - 1].graphicData != null)
                            {
                                if (objBitmapInfo[valueN - 1].graphicData.Length > 0)
                                {
                                    hsBitmap.Add(bmpNumberIncr, objBitmapInfo[valueN - 1]);
                                    FormBitmapWrap(bmpNumberIncr, objBitmapInfo[valueN - 1]);
                                    bmpNumberIncr++;
                                    if (data.Length > 0)
                                        FormJustificationString(data, "0", "0");
                                }
                            }
                            else
                                throw new PosControlException("Bitmap number not assigned", ErrorCode.Illegal);
                        }
                        break;

                    // The logo property's string is placed before the text and queued with it.
                    case "tL":
                        FormJustificationString(Properties.TopLogo.ToString() + data, "0", "0");
                        break;

                    case "bL":
                        FormJustificationString(Properties.BottomLogo.ToString() + data, "0", "0");
                        break;

                    // Queues valueN line feeds with the text, one fewer when no text follows. For
                    // example, ESC|3lF with nothing after it queues 2.
                    case "lF":
                        if (valueN == 0)
                            valueN = 1;
                        loc = valueN;
                        if (data.Length == 0)
                            loc = loc - 1;
                        FormJustificationString(data, loc.ToString(), "0");
                        break;

                    case "uF":
                        if (valueN == 0)
                            valueN = 1;
                        // Turns the unit feed from map-mode units into dots. Example: 25 in Metric
                        // gives 2.
                        if (MapMode == MapMode.English)
                            valueN = Convert.ToInt32(valueN / 5.0);
                        else if (MapMode == MapMode.Metric)
                            valueN = Convert.ToInt32(valueN / 12.5);
                        else if (MapMode == MapMode.Twips)
                            valueN = Convert.ToInt32(valueN / 7.2);
                        // The converted value goes in the unit-feed column, and the line feed
                        // stays 0.
                        FormJustificationString(data, "0", valueN.ToString());
                        break;

                    // Uses the requested font with thinknessFactor 1. If that font is missing it
                    // falls back to font 0 with factor 2, and if both are missing it keeps the
                    // current font. The text is queued in every case.
                    case "fT":

                        if (hsFont.ContainsKey(valueN))
                        {
                            FontInitialize(valueN);
                            thinknessFactor = 1;
                        }
                        else if (hsFont.ContainsKey(0))
                        {
                            FontInitialize(0);
                            thinknessFactor = 2;
                        }
                        FormJustificationString(data, "0", "0");
                        break;

                    case "bC":
                        isBold = true;
                        FormJustificationString(data, "0", "0");
                        break;

                    case "!bC":
                        isBold = false;
                        FormJustificationString(data, "0", "0");
                        break;

                    case "!uC":
                        underLineThickness = 0;
                        FormJustificationString(data, "0", "0");
                        break;

                    // Any positive valueN is used as the underline thickness, and 0 or a negative
                    // value gives 1.
                    case "uC":
                        if (valueN > 0)
                            underLineThickness = valueN;
                        else
                            underLineThickness = 1;
                        FormJustificationString(data, "0", "0");
                        break;

                    // Restores fontHeight, then maps valueN to scales: 2 doubles the width, 3
                    // doubles the height, 4 doubles both, and any other value gives normal size.
                    case "C":
                        if (valueN == 0)
                            valueN = 1;
                        fontHeight = curFontHeight;
                        switch (valueN)
                        {
                            case 2:
                                curHorzScale = 2;
                                curVertScale = 1;
                                break;
                            case 3:
                                curHorzScale = 1;
                                curVertScale = 2;
                                break;
                            case 4:
                                curHorzScale = 2;
                                curVertScale = 2;
                                break;
                            default:
                                curHorzScale = 1;
                                curVertScale = 1;
                                break;
                        }
                        FormJustificationString(data, "0", "0");
                        break;

                    // Sets the horizontal scale directly from valueN. An empty tail queues
                    // nothing, so the scale is applied to later text.
                    case "hC":
                        if (valueN == 0)
                            valueN = 1;
                        curHorzScale = valueN;
                        if (data.Length > 0)
                            FormJustificationString(data, "0", "0");
                        break;

                    case "vC":
                        if (valueN == 0)
                            valueN = 1;
                        curVertScale = valueN;
                        if (data.Length > 0)
                            FormJustificationString(data, "0", "0");
                        break;

                    // The codes 2, 3 and 1 match the currentJustify values that
                    // FormJustificationString uses for center, right and left.
                    case "cA":
                        SetJustification(data, 2);
                        break;

                    case "rA":
                        SetJustification(data, 3);
                        break;

                    case "lA":
                        SetJustification(data, 1);
                        break;                    

                    // Returns bold, underline, scale and justification to their normal values
                    // before queuing, so the text prints plain and left justified.
                    case "N":
                        isBold = false; underLineThickness = 0; curHorzScale = 1;
                        curVertScale = 1; currentJustify = 1;
                        FormJustificationString(data, "0", "0");
                        break;

                    // Writes the first valueN characters upper-cased as a line of their own. When
                    // data is longer, only the rest is queued.
                    case "E":
                        // Nothing, not even the text, is output when valueN is larger than data.
                        // The upper-cased part goes straight into formattedData and skips the
                        // justification buffers.
                        if (data.Length > 0 && data.Length >= valueN)
                        {
                            formattedData.Append(data.Substring(0, valueN).ToUpper() + "\r\n");
                            if (data.Substring(valueN, data.Length - valueN).Length > 0)
                                FormJustificationString(data.Substring(valueN), "0", "0");
                        }
                        break;

                    // The first valueN chars are the inline barcode's data, and the char at index
                    // valueN is skipped. For example, "12345;rest" with valueN 5 gives "12345" and
                    // "rest". When data is shorter than valueN, an empty string is passed on and
                    // nothing is queued.
                    case "R":
                        string secondData = string.Empty;
                        string escData = string.Empty;
                        if (data.Length >= valueN)
                        {
                            if (data.Length > valueN)
                                secondData = data.Substring(valueN + 1);
                            escData = data.Substring(0, valueN);
                        }
                        ParseInlineBarcodeEscape(escData, option);
                        if (secondData.Length > 0)
                            FormJustificationString(secondData, "0", "0");
                        break;

                    // An unknown code is rebuilt as literal text and printed with the data. For
                    // example, valueN 2, code "xY" and data "ab" give "ESC|2xYab", and valueN 0
                    // leaves out the number.
                    default:
                        string multiplicationFactor = valueN.ToString();
                        if (valueN == 0)
                            multiplicationFactor = string.Empty;
                        StringBuilder modifiedData = new StringBuilder("ESC|" + multiplicationFactor.ToString() + escSeq.ToString());
                        data = modifiedData + data;
                        if (data.Length > 0)
                            FormJustificationString(data, "0", "0");
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads font 0 and writes SETMAG 1 1 straight into formattedData so that magnification
        /// starts at normal size. Nothing happens when font 0 is not defined.
        /// </summary>
        private void SetDefaultFont()
        {
            try
            {
                if (hsFont.ContainsKey(0))
                {
                    FontInitialize(0);
                    formattedData.Append("SETMAG 1 1\r\n");
                    thinknessFactor = 2;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Derives the receipt line properties from the font by integer division. For example,
        /// pageWidth 576, xPosDefault 16 and char width 12 give 46 chars and RecLineWidth 552. The
        /// sideways values use labelLength for characters and pageWidth for lines, with spacing
        /// fixed at 0. A zero char width or line height throws DivideByZeroException.
        /// </summary>
        private void SetReceiptLineProperties(FontTypeFace objFont)
        {
            try
            {
                RecLineChars = (pageWidth - xPosDefault) / (objFont.totalCharWidth);
                RecLineHeight = objFont.lineHeight;
                Properties.RecLineWidth = RecLineChars * objFont.totalCharWidth;
                RecLineSpacing = 0;
                Properties.RecSidewaysMaxChars = (labelLength - xPosDefault) / objFont.totalCharWidth;
                Properties.RecSidewaysMaxLines = pageWidth / (RecLineHeight + RecLineSpacing);
                Properties.RecLinesToPaperCut = recLinesToPaperCut;

                // Runs after every line property has been set, so it sees the new values.
                UnitConversion();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
