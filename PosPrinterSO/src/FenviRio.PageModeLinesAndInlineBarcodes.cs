/*
 * Turns formatted page-mode rows into printer commands, and parses inline barcode escape
 * sequences. ProcessMultiLineForPage walks each row that holds the row separator three times: once
 * to measure its width for alignment, once to find the tallest text or bitmap height, and once to
 * draw. Bitmaps are drawn through WrapBitmap. Text goes through FormDataCenterJustify, which
 * appends SETMAG, SETBOLD, LINE and TEXT commands to formattedData. Both methods share the
 * instance cursor fields (currentXPos, yPos, the per-alignment start and end columns,
 * curLineHeight, curHeightRatio, yPOSIncreased) and the prev* font state, so rows and segments
 * must be processed in print order. GetInlineBarcodeInfo parses a letter-tagged sequence ending in
 * e into a BarcodeInfo, which InlineBarcodePrintValidate checks and ParseInlineBarcodeEscape hands
 * to InLineBarcodeDataFormation.
 */
using System;
using System.Collections;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;


using PrinterInterface;


namespace PosPrinterSO
{
    public partial class FenviRio : PosPrinterBase
    {
        /// <summary>
        /// Lays out every entry of hsFormatted as one printed row, choosing its start column from
        /// align and the current rotation mode. A row holding the row separator is a run of
        /// segments, each either bitmap markers or column-separated text fields; a row without it
        /// is handled as bitmap markers only. The formedLineCount argument is ignored and
        /// recomputed from hsFormatted, whose keys must be the integers 0 to Count-1.
        /// </summary>
        private void ProcessMultiLineForPage(int formedLineCount, Hashtable hsFormatted, int align)
        {
            try
            {
                String[] printScanLine;

                int j, k, myY = 0, totalBmpWidth = 0, bitmapIndex;
                int toffsetValue = 0, bmpWidth;

                string[] strTemp;
                string[] strTemp1;
                string totalString;
                int hofs, vofs;

                int toff, heightRatio, heightBitmap;
                int fontSize, underlineThickness;
                string unformattedString;
                int stringLength = 0;

                // Rows are read by integer key; a missing key makes hsFormatted[i] null and the
                // ToString call throws, so the keys must run contiguously from 0.
                printScanLine = new string[hsFormatted.Count];

                for (int i = 0; i < hsFormatted.Count; i++)
                    printScanLine[i] = hsFormatted[i].ToString();

                // Index of the last row; the end-of-row advance is skipped for it so yPos stays on
                // that row.
                formedLineCount = hsFormatted.Count - 1;

                for (int lastPrintLN = 0; lastPrintLN < formedLineCount + 1; lastPrintLN++)
                {
                    if (printScanLine[lastPrintLN] != null)
                    {
                        // Rows with segments are measured, sized, then drawn. This first loop only
                        // computes myTextLEn, the row's printed width, which places the row for
                        // alignment.
                        if (printScanLine[lastPrintLN].IndexOf(ctrlCharRowSeparator.ToString()) >= 0)
                        {
                            int myTextLEn = 0;

                            strTemp = printScanLine[lastPrintLN].Split(ctrlCharRowSeparator);

                            // The last element after splitting on the row separator is what
                            // follows the final separator; only its bitmap markers are measured.
                            for (int innerLoopCnt = 0; innerLoopCnt <= strTemp.Length - 1; innerLoopCnt++)
                            {
                                // A segment starting with the bitmap identifier carries one or
                                // more markers, each being the identifier, a decimal key into
                                // hsBitmap and the end identifier; totalString is that prefix up
                                // to the last end identifier.
                                if (strTemp[innerLoopCnt].IndexOf(ctrlCharBmpIdentifier) == 0)
                                {
                                    totalString = strTemp[innerLoopCnt].Substring(0, strTemp[innerLoopCnt].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                    // when multiple 2d images are present consecutively u need while loop
                                    string tempString2 = totalString;
                                    while (tempString2.Length > 0)
                                    {
                                        // Each pass cuts one marker off the front: writing the
                                        // identifiers as < and >, "<3><12>" yields index 3, then
                                        // index 12, then an empty string that ends the loop. A
                                        // non-numeric index makes Convert.ToInt32 throw, and a key
                                        // absent from hsBitmap fails on the cast or the width
                                        // read.
                                        toffsetValue = tempString2.IndexOf(ctrlCharBmpIdentifier);
                                        stringLength = tempString2.IndexOf(ctrlCharBmpEndIdentifier);
                                        bitmapIndex = Convert.ToInt32(tempString2.Substring(toffsetValue + 1, stringLength - toffsetValue - 1));

                                        BitmapInfo myBmpInfo = (BitmapInfo)hsBitmap[bitmapIndex];
                                        // The bitmap width plus bitmapWidthIncrement counts toward
                                        // the row width.
                                        bmpWidth = myBmpInfo.width + bitmapWidthIncrement;

                                        myTextLEn += bmpWidth;

                                        tempString2 = tempString2.Substring(stringLength + 1);
                                    }
                                    // The markers are stripped so any text after them in the same
                                    // segment is parsed as column fields.
                                    strTemp[innerLoopCnt] = strTemp[innerLoopCnt].Replace(totalString, string.Empty);
                                }

                                // The last element stops here, after its bitmaps are counted,
                                // so its text is not measured as a segment.
                                if (innerLoopCnt == strTemp.Length - 1)
                                    break;

                                // In this pass field 0 is the text, field 1 the width ratio and
                                // field 8 the per-character width; fields 3 and 4 are values that,
                                // when positive, make the drawing pass restart X for that segment.
                                strTemp1 = strTemp[innerLoopCnt].Split(ctrlCharColSeparator);

                                unformattedString = strTemp1[0];
                                toff = Convert.ToInt32(strTemp1[1]);
                                hofs = Convert.ToInt32(strTemp1[8]);
                                heightBitmap = Convert.ToInt32(strTemp1[3]);
                                vofs = Convert.ToInt32(strTemp1[4]);

                                // Measuring stops at the first segment whose field 3 or 4 is
                                // positive, and that segment is not counted: setting the counter
                                // to Length ends the loop. Otherwise the width grows by characters
                                // × character width × ratio; for example, 5 characters of width 12
                                // at ratio 2 add 120.
                                if ((vofs > 0) || (heightBitmap > 0))
                                    innerLoopCnt = strTemp.Length;
                                else
                                    myTextLEn += (hofs) * (toff) * unformattedString.Length;
                            }

                            // Picks the start column from the measured width. Left starts at
                            // pgXPos plus any pending pgHorPos (pgHorPos alone when rotated) and
                            // consumes pgHorPos. Center and Right are clamped so they never start
                            // before pgXPos; for example, pgWidth 576, pgXPos 0 and width 200 give
                            // a center start of 188 and a right start of 376.
                            switch (align)
                            {
                                case (int)OposEnums.Alignment.Left:
                                    if (rotationMode == string.Empty)
                                        leftXPosStart = pgXPos + pgHorPos;
                                    else
                                        leftXPosStart = pgHorPos;
                                    pgHorPos = 0;
                                    break;

                                case (int)OposEnums.Alignment.Center:
                                    centerXPosStart = ((pgWidth - pgXPos) / 2) - (myTextLEn / 2);
                                    if (centerXPosStart < pgXPos)
                                        centerXPosStart = pgXPos;
                                    break;

                                case (int)OposEnums.Alignment.Right:
                                    rightXPosStart = pgWidth - pgXPos - myTextLEn;
                                    if (rightXPosStart < pgXPos)
                                        rightXPosStart = pgXPos;
                                    break;
                            }

                            // Turns the start column into the drawing X. Under Rotate180 it is
                            // mirrored as (pgWidth + pgXPos) - start, so a start of 188 on a
                            // 576-wide page with pgXPos 0 becomes 388.
                            switch (align)
                            {
                                case (int)OposEnums.Alignment.Left:
                                    currentXPos = leftXPosStart;
                                    if (rotationMode == "Rotate180")
                                        currentXPos = (pgWidth + pgXPos) - leftXPosStart;
                                    break;

                                case (int)OposEnums.Alignment.Center:
                                    currentXPos = centerXPosStart;
                                    if (rotationMode == "Rotate180")
                                        currentXPos = (pgWidth + pgXPos) - centerXPosStart;
                                    break;

                                case (int)OposEnums.Alignment.Right:
                                    currentXPos = rightXPosStart;
                                    if (rotationMode == "Rotate180")
                                        currentXPos = (pgWidth + pgXPos) - rightXPosStart;
                                    break;
                            }

                            // On the first row only, if this alignment's start overlaps where an
                            // earlier column's text ended and both texts are non-empty, the row
                            // moves by one scaled line height. yPOSIncreased then tells the sizing
                            // pass to take this row's height fresh instead of taking the maximum
                            // with the old one.
                            if (lastPrintLN == 0)
                            {
                                switch (align)
                                {
                                    case (int)OposEnums.Alignment.Left:
                                        // Left alignment resets centerXPosStart to the page
                                        // margin.
                                        centerXPosStart = pgXPos;
                                        break;

                                    case (int)OposEnums.Alignment.Center:
                                        if (rotationMode == "Rotate180")
                                        {
                                            // The comparisons are reversed under Rotate180 because
                                            // text advances toward smaller X there, and yPos moves
                                            // the other way too.
                                            if ((leftXPosEnd < currentXPos) && (leftText.Length > 0) && (centerText.Length > 0))
                                            {
                                                yPos -= curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((leftXPosEnd > centerXPosStart) && (leftText.Length > 0) && (centerText.Length > 0))
                                            {
                                                yPos += curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                        }
                                        break;

                                    // Right is checked against the center column's end when there
                                    // is center text; with no center text, it is checked against
                                    // the left column's end when there is left text.
                                    case (int)OposEnums.Alignment.Right:
                                        if (rotationMode == "Rotate180")
                                        {
                                            if ((centerXPosEnd < currentXPos) && (centerText.Length > 0) && (rightText.Length > 0))
                                            {
                                                yPos -= curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd < currentXPos) && (centerText.Length == 0) && (rightText.Length > 0) && (leftText.Length > 0))
                                            {
                                                yPos -= curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }

                                        }
                                        else
                                        {
                                            if ((centerXPosEnd > rightXPosStart) && (centerText.Length > 0) && (rightText.Length > 0))
                                            {
                                                yPos += curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd > rightXPosStart) && (centerText.Length == 0) && (rightText.Length > 0) && (leftText.Length > 0))
                                            {
                                                yPos += curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                        }
                                        break;
                                }
                            }  

                        }

                        // Sets currentXPos again for every row, including rows without the row
                        // separator; their bitmap branch below recomputes it from its own start
                        // column.
                        switch (align)
                        {
                            case (int)OposEnums.Alignment.Left:
                                currentXPos = leftXPosStart;
                                if (rotationMode == "Rotate180")
                                    currentXPos = (pgWidth + pgXPos) - leftXPosStart;
                                break;

                            case (int)OposEnums.Alignment.Center:
                                currentXPos = centerXPosStart;
                                if (rotationMode == "Rotate180")
                                    currentXPos = (pgWidth + pgXPos) - centerXPosStart;
                                break;

                            case (int)OposEnums.Alignment.Right:
                                currentXPos = rightXPosStart;
                                if (rotationMode == "Rotate180")
                                    currentXPos = (pgWidth + pgXPos) - rightXPosStart;
                                break;
                        }

                        // The sizing pass settles the row height before anything is drawn, so
                        // PrintOnPageMode and the drawing pass share one height for the whole row.
                        if (printScanLine[lastPrintLN].IndexOf(ctrlCharRowSeparator.ToString()) >= 0)
                        {
                            strTemp = printScanLine[lastPrintLN].Split(ctrlCharRowSeparator);

                            for (j = 0; j <= strTemp.Length - 1; j++)
                            {
                                if (strTemp[j].IndexOf(ctrlCharBmpIdentifier) == 0)
                                {
                                    totalString = strTemp[j].Substring(0, strTemp[j].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                    // when multiple 2d images are present consecutively u need while loop
                                    string tempString2 = totalString;
                                    while (tempString2.Length > 0)
                                    {
                                        toffsetValue = tempString2.IndexOf(ctrlCharBmpIdentifier);
                                        stringLength = tempString2.IndexOf(ctrlCharBmpEndIdentifier);
                                        bitmapIndex = Convert.ToInt32(tempString2.Substring(toffsetValue + 1, stringLength - toffsetValue - 1));

                                        BitmapInfo myBmpInfo = (BitmapInfo)hsBitmap[bitmapIndex];
                                        bmpWidth = 0;
                                        
                                        // The bitmap height plus bitmapHeightIncrement is held in
                                        // bmpWidth. Right after a row advance it replaces
                                        // curLineHeight outright and keeps the ratio. Otherwise it
                                        // wins only when taller than the current scaled height,
                                        // and the ratio then becomes 1 so the product equals the
                                        // bitmap height: 24 at ratio 2 (48) against a 60-high
                                        // bitmap gives 60 at ratio 1.
                                        bmpWidth = myBmpInfo.height + bitmapHeightIncrement;
                                        if (yPOSIncreased == true)
                                        {
                                            yPOSIncreased = false;
                                            curLineHeight = bmpWidth;

                                        }
                                        else
                                            if (curLineHeight * curHeightRatio < bmpWidth)
                                            {
                                                curLineHeight = bmpWidth;
                                                curHeightRatio = 1;

                                            }
                                        tempString2 = tempString2.Substring(stringLength + 1);
                                    }
                                    strTemp[j] = strTemp[j].Replace(totalString, string.Empty);
                                }

                                if (j == strTemp.Length - 1)
                                    break;

                                // Here field 2 supplies the height ratio (held in toff), field 9
                                // the text line height and field 10 the underline thickness.
                                strTemp1 = strTemp[j].Split(ctrlCharColSeparator);

                                myY = 0;
                                unformattedString = strTemp1[0];
                                hofs = Convert.ToInt32(strTemp1[1]);
                                toff = Convert.ToInt32(strTemp1[2]);
                                vofs = Convert.ToInt32(strTemp1[3]);
                                heightBitmap = Convert.ToInt32(strTemp1[9]);

                                myY = Convert.ToInt32(strTemp1[9]);
                                hofs = Convert.ToInt32(strTemp1[8]);
                                underlineThickness = Convert.ToInt32(strTemp1[10]);

                                // An underline adds its thickness × thinknessFactor plus 5 to the
                                // height; with thickness 1 and thinknessFactor 2, a height of 24
                                // becomes 31.
                                if (underlineThickness > 0)
                                    myY += underlineThickness * thinknessFactor + 5;

                                // After a row advance, the first segment sets both height and
                                // ratio. Later segments raise each one separately to its maximum,
                                // so a tall line at ratio 1 and a short line at ratio 2 combine to
                                // the tall height × 2.
                                if (yPOSIncreased == true)
                                {
                                    yPOSIncreased = false;
                                    curLineHeight = myY;
                                    curHeightRatio = toff;
                                }
                                else
                                {
                                    if (curLineHeight < myY)
                                        curLineHeight = myY;
                                    if (curHeightRatio < toff)
                                        curHeightRatio = toff;
                                }

                            }

                            #region PageProcessing
                            // Called with the scaled row height before any of the row's bitmaps or
                            // text are emitted.
                            PrintOnPageMode(curLineHeight * curHeightRatio);

                            // The drawing pass goes over the same segments in order and emits them
                            // at the cursor.
                            strTemp = printScanLine[lastPrintLN].Split(ctrlCharRowSeparator);
                            for (k = 0; k <= strTemp.Length - 1; k++)
                            {
                                if (strTemp[k].IndexOf(ctrlCharBmpIdentifier) == 0)
                                {
                                    totalString = strTemp[k].Substring(0, strTemp[k].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                    // when multiple 2d images are present consecutively u need while loop
                                    string tempString2 = totalString;
                                    while (tempString2.Length > 0)
                                    {
                                        toffsetValue = tempString2.IndexOf(ctrlCharBmpIdentifier);
                                        stringLength = tempString2.IndexOf(ctrlCharBmpEndIdentifier);
                                        bitmapIndex = Convert.ToInt32(tempString2.Substring(toffsetValue + 1, stringLength - toffsetValue - 1));

                                        BitmapInfo myBmpInfo = (BitmapInfo)hsBitmap[bitmapIndex];
                                        // Each bitmap is drawn at the current cursor. For Left and
                                        // Center, the cursor after each call is recorded as that
                                        // column's end for the next row's overlap check.
                                        WrapBitmap(Convert.ToInt32(bitmapIndex), currentXPos, yPos, "PAGE");

                                        tempString2 = tempString2.Substring(stringLength + 1);

                                        switch (align)
                                        {
                                            case (int)OposEnums.Alignment.Left:
                                                leftXPosEnd = currentXPos;
                                                break;
                                            case (int)OposEnums.Alignment.Center:
                                                centerXPosEnd = currentXPos;
                                                break;
                                        }
                                    }
                                    strTemp[k] = strTemp[k].Replace(totalString, string.Empty);
                                }

                                if (k == strTemp.Length - 1)
                                    break;

                                // Field layout for drawing: 0 text, 1 width ratio, 2 height ratio,
                                // 3 and 4 as in the measuring pass, 5 bold flag, 6 font passed as
                                // the face, 7 font size, 8 per-character width, 9 line height, 10
                                // underline thickness.
                                strTemp1 = strTemp[k].Split(ctrlCharColSeparator);

                                unformattedString = strTemp1[0];
                                toff = Convert.ToInt32(strTemp1[1]);
                                heightRatio = Convert.ToInt32(strTemp1[2]);
                                vofs = Convert.ToInt32(strTemp1[3]);
                                myY = Convert.ToInt32(strTemp1[9]);
                                heightBitmap = Convert.ToInt32(strTemp1[9]);
                                underlineThickness = Convert.ToInt32(strTemp1[10]);

                                // myY is re-read from field 4, replacing the field 9 value, and
                                // serves as this segment's vertical step.
                                myY = Convert.ToInt32(strTemp1[4]);
                                hofs = Convert.ToInt32(strTemp1[8]);

                                if (myY > 0)
                                {
                                    if (rotationMode == string.Empty)
                                    {
                                        if (unformattedString.Length > 0)
                                            yPos += curLineHeight * curHeightRatio;
                                        if (k == 0)
                                            yPos -= curLineHeight * curHeightRatio;
                                        yPos += myY;

                                    }
                                    else
                                    {
                                        if (unformattedString.Length > 0)
                                            yPos -= curLineHeight * curHeightRatio;
                                        if (k == 0)
                                            yPos += curLineHeight * curHeightRatio;
                                        yPos -= myY;
                                    }
                                }

                                // A vertical step or a positive field 3 restarts X for this
                                // segment alone, using xPosDefault, pageWidth and this segment's
                                // own width. With pageWidth 576, xPosDefault 0 and 10 characters
                                // of width 12 at ratio 1, center gives 228 and right gives 456;
                                // Rotate180 mirrors these by (pgWidth + pgXPos).
                                if ((myY > 0) || (vofs > 0))
                                {
                                    if (align == (int)OposEnums.Alignment.Left)
                                    {
                                        currentXPos = xPosDefault;
                                        if (rotationMode == "Rotate180")
                                            currentXPos = (pgWidth + pgXPos) - xPosDefault;
                                    }
                                    else if (align == (int)OposEnums.Alignment.Center)
                                    {
                                        currentXPos = ((pageWidth - xPosDefault) / 2) - ((unformattedString.Length * toff * hofs) / 2);
                                        if (rotationMode == "Rotate180")
                                            currentXPos = (pgWidth + pgXPos) - currentXPos;
                                    }
                                    else
                                    {
                                        currentXPos = pageWidth - xPosDefault - (unformattedString.Length * toff * hofs);
                                        if (rotationMode == "Rotate180")
                                            currentXPos = (pgWidth + pgXPos) - currentXPos;
                                    }
                                }

                                // Field 5 is the bold flag: any value other than FALSE, in any
                                // letter case, prints bold.
                                string fontFace = strTemp1[5];

                                bool isBold = true;

                                if (fontFace.ToUpper() == "FALSE")
                                    isBold = false;

                                string fontName = strTemp1[6];
                                fontSize = Convert.ToInt32(strTemp1[7]);

                                // Emits the text at currentXPos and yPos and advances the cursor
                                // along the text direction; the resulting cursor becomes the Left
                                // or Center column's end.
                                FormDataCenterJustify(unformattedString, toff, heightRatio, heightBitmap, fontName, fontSize, hofs, isBold, underlineThickness);

                                switch (align)
                                {
                                    case (int)OposEnums.Alignment.Left:
                                        leftXPosEnd = currentXPos;
                                        break;
                                    case (int)OposEnums.Alignment.Center:
                                        centerXPosEnd = currentXPos;
                                        break;
                                }
                            }

                            // Every row except the last moves yPos by the full scaled height (the
                            // other way under Rotate180). It sets yPOSIncreased so the next row
                            // sizes itself fresh, and restores the default lineHeight and
                            // curVertScale.
                            if (lastPrintLN != formedLineCount)
                            {
                                if (rotationMode == "Rotate180")
                                    yPos -= curLineHeight * curHeightRatio;
                                else
                                    yPos += curLineHeight * curHeightRatio;
                                yPOSIncreased = true;
                                curLineHeight = lineHeight;
                                curHeightRatio = curVertScale;
                            }

                            #endregion
                        }
                        else
                        {
                            // Rows without the row separator handle only leading bitmap markers.
                            // With no end identifier, LastIndexOf gives -1, so totalString is
                            // empty and the total width stays 0.
                            unformattedString = printScanLine[lastPrintLN];
                            totalBmpWidth = 0;

                            totalString = unformattedString.Substring(0, unformattedString.LastIndexOf(ctrlCharBmpEndIdentifier) + 1);

                            // when multiple 2d images are present consecutively u need while loop
                            string tempString1 = totalString;
                            while (tempString1.Length > 0)
                            {
                                toffsetValue = tempString1.IndexOf(ctrlCharBmpIdentifier);
                                stringLength = tempString1.IndexOf(ctrlCharBmpEndIdentifier);
                                bitmapIndex = Convert.ToInt32(tempString1.Substring(toffsetValue + 1, stringLength - toffsetValue - 1));

                                BitmapInfo myBmpInfo = (BitmapInfo)hsBitmap[bitmapIndex];
                                totalBmpWidth += myBmpInfo.width + bitmapWidthIncrement;

                                tempString1 = tempString1.Substring(stringLength + 1);
                            }

                            // A row that does not start with a bitmap marker draws nothing but
                            // still gets the row advance below.
                            if (unformattedString.IndexOf(ctrlCharBmpIdentifier) == 0)
                            {
                                #region PageProcessing

                                // Start columns here use xPosDefault and pageWidth instead of
                                // pgXPos and pgWidth, and the Rotate180 mirror is pageWidth -
                                // start. With pageWidth 576, xPosDefault 0 and a total bitmap
                                // width of 200, the center start is 188.
                                switch (align)
                                {
                                    case (int)OposEnums.Alignment.Left:
                                        leftXPosStart = xPosDefault;
                                        break;
                                    case (int)OposEnums.Alignment.Center:
                                        centerXPosStart = (pageWidth - xPosDefault) / 2 - totalBmpWidth / 2;
                                        if (centerXPosStart < xPosDefault)
                                            centerXPosStart = xPosDefault;
                                        break;
                                    case (int)OposEnums.Alignment.Right:
                                        rightXPosStart = pageWidth - xPosDefault - totalBmpWidth;
                                        if (rightXPosStart < xPosDefault)
                                            rightXPosStart = xPosDefault;
                                        break;
                                }

                                switch (align)
                                {
                                    case (int)OposEnums.Alignment.Left:
                                        currentXPos = leftXPosStart;
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - leftXPosStart;
                                        break;

                                    case (int)OposEnums.Alignment.Center:
                                        currentXPos = centerXPosStart;
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - centerXPosStart;
                                        break;

                                    case (int)OposEnums.Alignment.Right:
                                        currentXPos = rightXPosStart;
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - rightXPosStart;
                                        break;
                                }

                                // Same first-row overlap checks as for segmented rows, without the
                                // rotation variants.
                                if (lastPrintLN == 0)
                                {
                                    switch (align)
                                    {
                                        case (int)OposEnums.Alignment.Left:
                                            centerXPosStart = xPosDefault;
                                            break;

                                        case (int)OposEnums.Alignment.Center:
                                            if ((leftXPosEnd > centerXPosStart) && (leftText.Length > 0) && (centerText.Length > 0))
                                            {
                                                yPos += curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                            break;

                                        case (int)OposEnums.Alignment.Right:
                                            if ((centerXPosEnd > rightXPosStart) && (centerText.Length > 0) && (rightText.Length > 0))
                                            {
                                                yPos += curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd > rightXPosStart) && (centerText.Length == 0) && (rightText.Length > 0) && (leftText.Length > 0))
                                            {
                                                yPos += curLineHeight * curHeightRatio;
                                                yPOSIncreased = true;
                                            }

                                            break;
                                    }
                                }  

                                #endregion

                                totalString = unformattedString.Substring(0, unformattedString.LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                // when multiple 2d images are present consecutively u need while loop
                                string tempString2 = totalString;
                                while (tempString2.Length > 0)
                                {
                                    toffsetValue = tempString2.IndexOf(ctrlCharBmpIdentifier);
                                    stringLength = tempString2.IndexOf(ctrlCharBmpEndIdentifier);
                                    bitmapIndex = Convert.ToInt32(tempString2.Substring(toffsetValue + 1, stringLength - toffsetValue - 1));

                                    BitmapInfo myBmpInfo = (BitmapInfo)hsBitmap[bitmapIndex];
                                    bmpWidth = 0;
                                    
                                    // Same height rule as the segment pass: taken fresh after a
                                    // row advance, otherwise the taller of the bitmap and the
                                    // current scaled height.
                                    bmpWidth = myBmpInfo.height + bitmapHeightIncrement;
                                    if (yPOSIncreased == true)
                                    {
                                        yPOSIncreased = false;
                                        curLineHeight = bmpWidth;
                                    }
                                    else
                                        if (curLineHeight * curHeightRatio < bmpWidth)
                                        {
                                            curLineHeight = bmpWidth;
                                            curHeightRatio = 1;
                                        }
                                    tempString2 = tempString2.Substring(stringLength + 1);
                                }

                                // The row height is settled before any bitmap is drawn; the loop
                                // below then draws the same markers in order at the cursor.
                                PrintOnPageMode(curLineHeight * curHeightRatio);

                                // Restarts from the full marker string, because the sizing loop
                                // consumed tempString2.
                                tempString2 = totalString;
                                while (tempString2.Length > 0)
                                {
                                    toffsetValue = tempString2.IndexOf(ctrlCharBmpIdentifier);
                                    stringLength = tempString2.IndexOf(ctrlCharBmpEndIdentifier);
                                    bitmapIndex = Convert.ToInt32(tempString2.Substring(toffsetValue + 1, stringLength - toffsetValue - 1));

                                    BitmapInfo myBmpInfo = (BitmapInfo)hsBitmap[bitmapIndex];
                                    WrapBitmap(Convert.ToInt32(bitmapIndex), currentXPos, yPos, "PAGE");

                                    tempString2 = tempString2.Substring(stringLength + 1);
                                }
                                // Only the cursor after the last bitmap is stored as the column's
                                // end.
                                switch (align)
                                {
                                    case (int)OposEnums.Alignment.Left:
                                        leftXPosEnd = currentXPos;
                                        break;
                                    case (int)OposEnums.Alignment.Center:
                                        centerXPosEnd = currentXPos;
                                        break;
                                }
                            }

                            if (lastPrintLN != formedLineCount)
                            {
                                // This advance matches text rows: one scaled line, reversed under
                                // 180° rotation.
                                if (rotationMode == "Rotate180")
                                    yPos -= curLineHeight * curHeightRatio;
                                else
                                    yPos += curLineHeight * curHeightRatio;
                                yPOSIncreased = true;
                                curLineHeight = lineHeight;
                                curHeightRatio = curVertScale;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }  

        /// <summary>
        /// Appends the commands for one text segment to formattedData at the current cursor and
        /// moves the cursor past it. SETMAG and SETBOLD are sent only when they differ from the
        /// prev* values left by the previous call, so segments must arrive in print order. The
        /// advance is data length × totalCharWidth × widthRatio, and lineHeight × heightRatio sets
        /// the underline's offset from yPos.
        /// </summary>
        private void FormDataCenterJustify(string data, int widthRatio, int heightRatio, int lineHeight,
                              string fontFace, int fontSize, int totalCharWidth, bool isBold, int underlineThickness)
        {
            try
            {
                // Works on local copies of the cursor; the fields are written back only at the
                // end, according to rotation.
                int yPos = this.yPos, currentXPos = this.currentXPos;
                string rotation = string.Empty;
                // The rotation picks the TEXT command suffix: 180, 90 or 270, or none when
                // rotationMode is empty or any other value.
                switch (rotationMode)
                {
                    case "Rotate180":
                        rotation = "180";
                        currentXPos = this.currentXPos;
                        break;

                    case "Left90":
                        rotation = "90";
                        yPos = this.yPos;
                        break;
                    case "Right90":
                        rotation = "270";
                        yPos = this.yPos;
                        break;
                }
				
                currFontFace = fontFace;
                // Magnification is resent when either ratio changed or, failing that, the face
                // changed. Face "0" gets both ratios doubled, so ratios 1 and 2 with face "0" send
                // SETMAG 2 4. With ratios and face unchanged, nothing is sent.
                if (widthRatio != prevHorzScale || heightRatio != prevVertScale)
                {
                    if (fontFace != "0")
                        formattedData.Append("SETMAG " + widthRatio + " " + heightRatio + "\r\n");
                    else
                        formattedData.Append("SETMAG " + widthRatio * 2 + " " + heightRatio * 2 + "\r\n");
                }
                else if (prevFontFace != currFontFace)
                {
                    if (fontFace == "0")
                        formattedData.Append("SETMAG " + widthRatio * 2 + " " + heightRatio * 2 + "\r\n");
                    else
                        formattedData.Append("SETMAG " + widthRatio + " " + heightRatio + "\r\n");
                }

                // SETBOLD 2 turns bold on and SETBOLD 0 turns it off, sent only when the bold
                // state changes.
                if (isBold != prevIsBold)
                {
                    if (isBold == true)
                        formattedData.Append("SETBOLD 2" + "\r\n");
                    else
                        formattedData.Append("SETBOLD 0" + "\r\n");
                }

                // The state is saved before the empty-data return, so an empty segment still
                // carries its scale, face and bold state into the next comparison.
                prevIsBold = isBold;
                prevHorzScale = widthRatio;
                prevVertScale = heightRatio;
                prevFontFace = fontFace;

                if (data.Length == 0)
                    return;

                 if (underlineThickness > 0)
                 {
                     switch (rotationMode)
                     {
                         case "Rotate180":
                             formattedData.Append("LINE " + currentXPos + " " + (yPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + "  " + (currentXPos - data.Length * (totalCharWidth) * widthRatio) + " " +
                                 (yPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + " " + ((underlineThickness * heightRatio * thinknessFactor)) + "\r\n");
                             break;
                         case "Left90":
                             formattedData.Append("LINE " + (currentXPos + (lineHeight * heightRatio)) + " " + yPos + "  " + (currentXPos + (lineHeight * heightRatio)) + " " +
                                 (yPos - data.Length * (totalCharWidth) * widthRatio) + " " + ((underlineThickness * heightRatio * thinknessFactor)) + "\r\n");
                             break;
                         case "Right90":
                             formattedData.Append("LINE " + (currentXPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + " " + yPos + "  " + (currentXPos - (lineHeight * heightRatio) - (underlineThickness * heightRatio * thinknessFactor)) + " " +
                                 (yPos + data.Length * (totalCharWidth) * widthRatio) + " " + ((underlineThickness * heightRatio * thinknessFactor)) + "\r\n");
                             break;
                         case "":
                             formattedData.Append("LINE " + currentXPos + " " + (yPos + (lineHeight * heightRatio)) + "  " + (currentXPos + data.Length * (totalCharWidth) * widthRatio) + " " +
                                 (yPos + (lineHeight * heightRatio)) + " " + ((underlineThickness * heightRatio * thinknessFactor)) + "\r\n");
                             break;
                     }
                }
                 // The TEXT command carries the rotation suffix, face, size, x, y and the text,
                 // for example TEXT180 under Rotate180.
                 formattedData.Append("TEXT" + rotation + " " + fontFace + " " + fontSize + "  " + currentXPos + " " + yPos + " " + data + "\r\n");
                // Advances by the text length: currentXPos grows unrotated and shrinks under
                // Rotate180. The 90-degree modes instead write xPos, and decrease yPos for Left90
                // or increase it for Right90. Other modes leave the cursor unchanged.
                switch (rotationMode)
                {
                    case "Rotate180":
                        this.currentXPos = currentXPos - data.Length * (totalCharWidth) * widthRatio;
                        break;
                    case "Left90":
                        this.xPos = currentXPos;
                        this.yPos = yPos - (data.Length * (totalCharWidth) * widthRatio);
                        break;
                    case "Right90":
                        this.xPos = currentXPos;
                        this.yPos = yPos + (data.Length * (totalCharWidth) * widthRatio);
                        break;
                    case "":
                        this.currentXPos = currentXPos + data.Length * (totalCharWidth) * widthRatio;
                        break;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Parses an inline barcode sequence into a BarcodeInfo, throwing PosControlException with
        /// ErrorCode.Failure on any format error. Each lowercase letter opens a field whose digits
        /// or minus signs follow it, and that field is stored when the next letter arrives. The
        /// fields s, h, w, a and t must come in that order, then d takes every character up to the
        /// next e as data. For example, "s3h50w2a-1t0d12345e" gives symbology 3, height 50,
        /// alignment -1, text position 0 and data 12345.
        /// </summary>
        private BarcodeInfo GetInlineBarcodeInfo(string sequence)
        {
            try
            {
                string mode = string.Empty, currMode = string.Empty, strTemp = string.Empty, charetmp = string.Empty, errMsg = string.Empty;
                // Every field starts as "-", which InlineBarcodePrintValidate reports as invalid
                // for height, width and data; fields never reached keep it.
                BarcodeInfo bcodeSymbolInfo = new BarcodeInfo();
                bcodeSymbolInfo.symbology = "-";
                bcodeSymbolInfo.height = "-";
                bcodeSymbolInfo.width = "-";
                bcodeSymbolInfo.textPosition = "-";
                bcodeSymbolInfo.alignment = "-";
                bcodeSymbolInfo.barcodeData = "-";

                for (int i = 0, len = sequence.Length; i < len; i++)
                {
                    // The last character must be e. The sequence never changes, so only the first
                    // pass can fail here; an empty sequence skips the loop and returns all "-".
                    if (sequence.Substring(len - 1, 1) != "e")
                    {
                        errMsg = "Invalid inline barcode escape sequence";
                        PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                        throw pce;
                    }

                    strTemp = sequence.Substring(i, 1);

                    // In data mode every character up to the next e is taken, so the data may hold
                    // anything except e; the scan always stops because the last character is e.
                    // Empty data, or data not directly after a text position, fails, and any
                    // characters after that e re-enter this branch with currMode d and fail.
                    if (mode == "d")
                    {
                        while (strTemp != "e")
                        {
                            charetmp += strTemp;
                            i = i + 1;
                            strTemp = sequence.Substring(i, 1);
                        }

                        if (charetmp.Length > 0 && currMode == "t")
                        {
                            bcodeSymbolInfo.barcodeData = charetmp.ToString();
                            currMode = "d";
                        }
                        else
                        {
                            errMsg = "Invalid inline barcode escape sequence";
                            PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                            throw pce;
                        }
                    }
                    else
                        if (Char.IsLower(strTemp, 0))
                        {
                            // A letter closes the field opened by the previous letter. The first
                            // letter has no open field, so any digits before it are dropped. A
                            // letter outside s, h, w, a, t closes nothing, and its digits are
                            // discarded when the next letter arrives.
                            switch (mode)
                            {   
                                case "s":
                                    // Each case requires a non-empty value and the preceding field
                                    // in order: s first, then h, w, a and t.
                                    if ((charetmp.Length > 0) && (currMode.Length == 0))
                                    {
                                        bcodeSymbolInfo.symbology = charetmp.ToString();
                                        currMode = "s";
                                    }
                                    else
                                    {
                                        errMsg = "Invalid inline barcode escape sequence";
                                        PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                                        throw pce;
                                    }
                                    break;
                                case "h":
                                    if ((charetmp.Length > 0) && (currMode == "s"))
                                    {
                                        bcodeSymbolInfo.height = charetmp.ToString();
                                        currMode = "h";
                                    }
                                    else
                                    {
                                        errMsg = "Invalid inline barcode escape sequence";
                                        PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                                        throw pce;
                                    }
                                    break;
                                case "w":
                                    if ((charetmp.Length > 0) && (currMode == "h"))
                                    {
                                        bcodeSymbolInfo.width = charetmp.ToString();
                                        // The width digits must be present, but the stored width
                                        // is always "2".
                                        bcodeSymbolInfo.width = "2";
                                        currMode = "w";
                                    }
                                    else
                                    {
                                        errMsg = "Invalid inline barcode escape sequence";
                                        PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                                        throw pce;
                                    }
                                    break;
                                case "a":
                                    if ((charetmp.Length > 0) && (currMode == "w"))
                                    {
                                        bcodeSymbolInfo.alignment = charetmp.ToString();
                                        currMode = "a";
                                    }
                                    else
                                    {
                                        errMsg = "Invalid inline barcode escape sequence";
                                        PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                                        throw pce;
                                    }
                                    break;
                                case "t":
                                    if ((charetmp.Length > 0) && (currMode == "a"))
                                    {
                                        bcodeSymbolInfo.textPosition = charetmp.ToString();
                                        currMode = "t";
                                    }
                                    else
                                    {
                                        errMsg = "Invalid inline barcode escape sequence";
                                        PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                                        throw pce;
                                    }
                                    break;
                            }

                            charetmp = string.Empty;
                            // The letter just read becomes the open field; when it is the final e,
                            // the field it closed is the last one stored.
                            mode = sequence.Substring(i, 1);

                        }
                        else
                            if (Char.IsNumber(strTemp, 0))
                                charetmp += strTemp;
                            else
                                if (strTemp == "-")
                                    charetmp += strTemp;
                                else
                                {
                                    // Outside data, any character that is not a lowercase letter,
                                    // a digit or a minus sign, such as an uppercase letter or a
                                    // space, fails.
                                    errMsg = "Invalid inline barcode escape sequence";
                                    PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                                    throw pce;
                                }
                }

                return bcodeSymbolInfo;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Parses the sequence and passes the result with option straight to
        /// InLineBarcodeDataFormation; parse errors propagate before anything is formed, and no
        /// other checks run here.
        /// </summary>
        private void ParseInlineBarcodeEscape(string sequence, string option)
        {
            try
            {
                BarcodeInfo bcodeSymbolInfo = GetInlineBarcodeInfo(sequence);
                InLineBarcodeDataFormation(bcodeSymbolInfo, option);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Parses the sequence, then rejects it unless value is exactly its length. It checks
        /// symbology, alignment and text position through the Check helpers, and requires height,
        /// width and data to have been set.
        /// </summary>
        private void InlineBarcodePrintValidate(string sequence, int value)
        {
            try
            {
                string errMsg = string.Empty;
                BarcodeInfo bcodeSymbolInfo = GetInlineBarcodeInfo(sequence);
                // Substring(value - 1) is the tail from that index, which equals "e" only when
                // value is the full length, for example 19 for a 19-character sequence. A smaller
                // value leaves a longer tail and fails, and a value of 0 or less makes Substring
                // throw.
                if (sequence.Length < value)
                {
                    errMsg = "Invalid inline barcode escape sequence";
                    PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                    throw pce;
                }
                else if (sequence.Substring(value - 1) != "e")
                {
                    errMsg = "Invalid inline barcode escape sequence";
                    PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                    throw pce;
                }
                // Runs even when these fields are still "-"; any exception these helpers raise
                // ends validation before the height, width and data checks.
                CheckBarcodeSymbology(bcodeSymbolInfo.symbology);
                CheckBarcodeAlignment(bcodeSymbolInfo.alignment);
                CheckTextPosition(bcodeSymbolInfo.textPosition);
                // Each check overwrites errMsg, so when several apply only the last message is
                // thrown. A field given the literal value - also counts as missing.
                if (bcodeSymbolInfo.height == "-")
                    errMsg = "Invalid inline barcode escape sequence";

                if (bcodeSymbolInfo.width == "-")
                    errMsg = "Invalid inline barcode escape sequence";

                if (bcodeSymbolInfo.barcodeData == "-")
                    errMsg = "Invalid inline barcode escape sequence";

                if (bcodeSymbolInfo.height.Length == 0)
                    errMsg = "Barcode height empty";
                else if (bcodeSymbolInfo.width.Length == 0)
                    errMsg = "Barcode width empty";
                else if (bcodeSymbolInfo.barcodeData.Length == 0)
                    errMsg = "Barcode data empty";

                // At most one exception is raised, carrying the last message set.
                if (errMsg.Length > 0)
                {
                    PosControlException pce = new PosControlException(errMsg, ErrorCode.Failure);
                    throw pce;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}
