/*
 * Lays out print data in two steps. DoAlignment works out the usable width and left margin from
 * line or page mode, rotation and media type. It then either places a run of bitmap tokens
 * directly or splits the data into rows and passes them to DoWrap. DoWrap walks the rows, places
 * any leading bitmap tokens, and breaks each row's text at spaces, or hard-cuts it, so every piece
 * fits the width still free. The pieces are collected in a Hashtable keyed by consecutive ints
 * from 0, each followed by its row's format fields and the row separator. Both methods read shared
 * instance state such as hsBitmap, pgHorPos, isContinuous and the control characters, and the
 * table goes to ProcessMultiLine, ProcessMultiLineForPage or ProcessMultiLineRotate along with the
 * align code.
 */
using System;
using System.Collections;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using System.Web.Services;


namespace PosPrinterSO
{
    public partial class FenviRio : PosPrinterBase
    {
        /// <summary>
        /// Each element of dataArray is one row: optional leading bitmap tokens (a key between
        /// ctrlCharBmpIdentifier and ctrlCharBmpEndIdentifier), then fields split by
        /// ctrlCharColSeparator. Field 0 is the text, 1 the character width, 3 the feed lines, 4
        /// the feed units and 8 the character height. A character costs lineWidth * lineHeight of
        /// the width budget, so with pageWidth 400 and 2 x 2 characters, 100 characters fit. Bitmap
        /// prefixes are stripped from the array elements in place.
        /// </summary>
        private Hashtable DoWrap(string[] dataArray, int pageWidth)
        {
            // wrappedChar holds a chunk cut from the pending text; wrappedString holds that chunk
            // up to and including its last space.
            string wrappedChar = string.Empty;
            string wrappedString = string.Empty;
                // Set after text is broken at a space; while set, a first word too wide for the
                // free characters moves to a new key.
                bool chkAtnextPage = false;
            Hashtable finalWrapStr;            
            try
            {            
            // Current key in the table; every new key is added with an empty string, so keys run
            // 0..pageIndex without gaps.
            int pageIndex = 0;
            // Width budget left in the current key, reset to pageWidth whenever a new key starts.
            int blockWidth = 0;
            int blockChars = 0;
            // Characters that still fit at the current size, computed as (blockWidth -
            // startPosition) / character cost.
            int wStartPosition = 0;
            blockWidth = pageWidth;
            finalWrapStr = new Hashtable();
            finalWrapStr.Add(pageIndex, string.Empty);
            // Text carried over but not yet written. feedString, heightChars and widthChars keep
            // the format and character size of the row it came from, so a later flush writes and
            // charges it with that row's values.
            string remaining = string.Empty;
            string feedString = string.Empty;
            string formatInfo = string.Empty;
            int heightChars = 0;
            int widthChars = 0;
            int linePtr = 0;
            // Only the first key starts at pgHorPos; every new key sets this to 0. While it is
            // nonzero it is subtracted again in each budget update.
            int startPosition = pgHorPos;
            while (linePtr < dataArray.Length)
            {
                // Row begins with bitmap tokens; they are placed before any of the row's text.
                if (dataArray[linePtr].IndexOf(ctrlCharBmpIdentifier) == 0)
                {
                    chkAtnextPage = false;
                    // The span runs through the last end identifier, so every bitmap at the head
                    // of the row is handled here and only text and format fields follow it.
                    string strBmpArray = dataArray[linePtr].Substring(0, dataArray[linePtr].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                    string bmpArray = strBmpArray;
                    int bmpWidth = 0;
                    int bmpStPos = 0;
                    int bmpEndPos = 0;
                    // Text held back from the previous row is written first, with that row's
                    // format, so the bitmaps come after it on the same key.
                    if (remaining.Length > 0)
                    {
                        finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + feedString + ctrlCharRowSeparator;
                        blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                        // heightChars and widthChars come from an earlier row here; if either is 0
                        // the division throws DivideByZeroException.
                        wStartPosition = (blockWidth - startPosition) / (heightChars * widthChars);
                        chkAtnextPage = false;
                        remaining = string.Empty;
                    }
                    while (bmpArray.Length > 0)
                    {
                        bmpStPos = bmpArray.IndexOf(ctrlCharBmpIdentifier);
                        bmpEndPos = bmpArray.IndexOf(ctrlCharBmpEndIdentifier);
                        // The digits between the two identifiers are the hsBitmap key; a
                        // non-numeric key makes Convert.ToInt32 throw FormatException.
                        int bmpKey = Convert.ToInt32(bmpArray.Substring(bmpStPos + 1, bmpEndPos - bmpStPos - 1));
                        BitmapInfo biInfo = (BitmapInfo)hsBitmap[bmpKey];
                        // Non-continuous media also checks the bitmap height against labelLength
                        // less yPosDefault and the gap. A failed check throws PosControlException
                        // with ErrorCode.Illegal, and the table is not returned.
                        if (!isContinuous)
                        {
                            if (((pageWidth - (xPosDefault)) < (biInfo.width + bitmapWidthIncrement)) || (biInfo.height + bitmapHeightIncrement) > (labelLength - (yPosDefault) - nonContMediaGap))
                                throw (new PosControlException("Bitmap Image too large", ErrorCode.Illegal));
                        }
                        else
                        {
                            if (((pageWidth - (xPosDefault)) < (biInfo.width + bitmapWidthIncrement)))
                                throw (new PosControlException("Bitmap Image too large", ErrorCode.Illegal));
                        }
                        bmpWidth = biInfo.width + bitmapWidthIncrement;
                        string strBmp = bmpArray.Substring(0, (bmpArray.IndexOf(ctrlCharBmpEndIdentifier) + 1));
                        // The bitmap does not fit in the width left, so it starts a new key with
                        // the full pageWidth.
                        if (bmpWidth > blockWidth - startPosition)
                        {
                            pageIndex++;
                            startPosition = 0;
                            finalWrapStr.Add(pageIndex, string.Empty);
                            blockWidth = pageWidth;

                        }
                        blockWidth = blockWidth - startPosition - bmpWidth;
                        finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + strBmp;
                        bmpArray = bmpArray.Substring(bmpEndPos + 1);
                    }
                    // Removing the prefix leaves only text and format fields for the code below.
                    dataArray[linePtr] = dataArray[linePtr].Replace(strBmpArray, string.Empty);
                }
                // The last element ends the loop without its text part being read, so only its
                // bitmaps are placed. Data ending with the row separator splits into an empty last
                // element, so every text row is still processed.
                if (linePtr == dataArray.Length - 1)
                    linePtr = dataArray.Length;
                else
                {

                    // formatInfo keeps everything from the first column separator on. A row with
                    // no separator makes IndexOf return -1 and Substring throw, and fewer than
                    // nine fields makes tempArray[8] throw.
                    formatInfo = dataArray[linePtr].Substring(dataArray[linePtr].IndexOf(ctrlCharColSeparator), dataArray[linePtr].Length - dataArray[linePtr].IndexOf(ctrlCharColSeparator));
                    string tempstr = dataArray[linePtr];
                    string[] tempArray = tempstr.Split(ctrlCharColSeparator);
                    int lineHeight = Convert.ToInt32(tempArray[8]);
                    int lineWidth = Convert.ToInt32(tempArray[1]);
                    // Field 2 is parsed but not kept, so it must still be numeric or
                    // Convert.ToInt32 throws.
                    Convert.ToInt32(tempArray[2]);
                    int feedLines = Convert.ToInt32(tempArray[3]);
                    int feedUnits = Convert.ToInt32(tempArray[4]);
                    string words = tempArray[0];
                    // Blank lines come before the text. On the first row one extra is added, so
                    // feedLines 2 runs the loop below 4 times.
                    if (feedLines > 0)
                    {
                        if (linePtr == 0)
                            feedLines = feedLines + 1;
                        // Pending text is written with its own row's format before the blank
                        // lines, so it is not lost.
                        if (remaining.Length > 0)
                        {
                            finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + feedString + ctrlCharRowSeparator;
                            blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                            wStartPosition = (blockWidth - startPosition) / (heightChars * widthChars);
                            remaining = string.Empty;
                        }

                        chkAtnextPage = false;

                        // Runs feedLines + 1 times. Each pass moves to a new key when the current
                        // one already holds anything, so only an empty current key is reused.
                        for (int i = 0; i <= feedLines; i++)
                        {
                            if (finalWrapStr[pageIndex].ToString().Length != 0)
                            {
                                pageIndex++;
                                startPosition = 0;
                                finalWrapStr.Add(pageIndex, string.Empty);
                                blockWidth = pageWidth;
                            }
                            // Assigns rather than appends: the key holds just a space followed by
                            // this row's format.
                            finalWrapStr[pageIndex] = " " + formatInfo + ctrlCharRowSeparator;
                        }
                    }
                    // With no text and no unit feed, nothing more is written, and feedString and
                    // the character size keep the previous row's values.
                    if (words.Length == 0 && feedUnits == 0)
                    {
                        linePtr++;
                    }
                    else
                    {
                        // The previous row ended at a space and left text pending; decide where
                        // that text goes before this row's text replaces it.
                        if (chkAtnextPage && remaining.Length > 0)
                        {
                            // A leading space in this row's text means the pending text is a
                            // complete word.
                            if (words.IndexOf(" ") == 0)
                            {
                                // The pending word is wider than the characters still free, so it
                                // moves to a fresh key with its leading spaces trimmed.
                                if (remaining.Length > wStartPosition)
                                {
                                    pageIndex++;
                                    startPosition = 0;
                                    blockWidth = pageWidth;
                                    if (feedUnits > 0)
                                    {
                                        formatInfo = CheckUnitFeed(feedString); feedUnits = 0;
                                    }
                                    finalWrapStr.Add(pageIndex, string.Empty);
                                    blockWidth = pageWidth;
                                    remaining = remaining.TrimStart(' ');
                                    finalWrapStr[pageIndex] = remaining + feedString + ctrlCharRowSeparator;
                                    blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                                }
                                else
                                {
                                    blockChars = remaining.Length * heightChars * widthChars;
                                    // CheckSpace gets the rows, the free width and the pending
                                    // text's cost. When it returns true, the text stays on the
                                    // current key; otherwise it moves to a new one.
                                    bool handled = CheckSpace(dataArray, linePtr, (blockWidth - startPosition), blockChars);
                                    if (handled)
                                    {
                                        finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + feedString + ctrlCharRowSeparator;
                                        blockWidth = blockWidth - startPosition - remaining.Length * heightChars * widthChars;
                                    }
                                    else
                                    {
                                        pageIndex++;
                                        startPosition = 0;
                                        blockWidth = pageWidth;
                                        if (feedUnits > 0)
                                        {
                                            formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0;
                                        }
                                        finalWrapStr.Add(pageIndex, string.Empty);
                                        remaining = remaining.TrimStart(' ');
                                        finalWrapStr[pageIndex] = remaining + feedString + ctrlCharRowSeparator;
                                        blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                                        // The flag stays set after the move, so this row's first
                                        // word still gets the fit check below.
                                        chkAtnextPage = true;
                                    }
                                }
                            }
                            else
                            {
                                // The row continues the pending word without a space; CheckSpace
                                // again decides whether it stays on the current key.
                                blockChars = remaining.Length * heightChars * widthChars;
                                bool handled = CheckSpace(dataArray, linePtr, (blockWidth - startPosition), blockChars);
                                if (handled)
                                {
                                    finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + feedString + ctrlCharRowSeparator;
                                }
                                else
                                {
                                    pageIndex++;
                                    startPosition = 0;
                                    blockWidth = pageWidth;
                                    if (feedUnits > 0)
                                    {
                                        formatInfo = CheckUnitFeed(feedString); feedUnits = 0;
                                    }
                                    finalWrapStr.Add(pageIndex, string.Empty);
                                    blockWidth = pageWidth;
                                    remaining = remaining.TrimStart(' ');
                                    finalWrapStr[pageIndex] = remaining + feedString + ctrlCharRowSeparator;
                                }
                                // The budget is charged once for both outcomes, after any reset to
                                // pageWidth.
                                blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                                chkAtnextPage = false;

                            }
                        }
                        else
                        {

                            // A leading space marks a word boundary, which turns on the first-word
                            // fit check below.
                            if (words.IndexOf(" ") == 0)
                            {
                                chkAtnextPage = true;
                            }
                            blockChars = remaining.Length * heightChars * widthChars;
                            // CheckSpace is called even with nothing pending; in that case a false
                            // result starts an empty new key, but only when the flag was just set.
                            bool handled = CheckSpace(dataArray, linePtr, (blockWidth - startPosition), blockChars);
                            if (remaining.Length > 0)
                            {
                                if (handled)
                                {
                                    finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + feedString + ctrlCharRowSeparator;
                                    blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                                }
                                else
                                {
                                    pageIndex++;
                                    startPosition = 0;
                                    blockWidth = pageWidth;
                                    if (feedUnits > 0)
                                    {
                                        formatInfo = CheckUnitFeed(feedString); feedUnits = 0;
                                    }
                                    finalWrapStr.Add(pageIndex, string.Empty);
                                    blockWidth = pageWidth;
                                    remaining = remaining.TrimStart(' ');
                                    if (remaining.Length > 0)
                                    {
                                        finalWrapStr[pageIndex] = remaining + feedString + ctrlCharRowSeparator;
                                        blockWidth = blockWidth - startPosition - (remaining.Length * heightChars * widthChars);
                                    }
                                    chkAtnextPage = false;
                                }
                            }
                            else
                            {
                                if (!handled)
                                {
                                    if (chkAtnextPage)
                                    {
                                        pageIndex++;
                                        startPosition = 0;
                                        blockWidth = pageWidth;
                                        if (feedUnits > 0)
                                        {
                                            formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0;
                                        }
                                        finalWrapStr.Add(pageIndex, string.Empty);
                                        blockWidth = pageWidth;
                                        chkAtnextPage = false;
                                    }
                                }                                
                                if (handled && chkAtnextPage == false)
                                {
                                    chkAtnextPage = false;
                                }
                            }
                        }

                        // Every branch above has already written any pending text, so it is
                        // replaced by this row's text. The free character count is recomputed with
                        // this row's character cost.
                        remaining = words;
                        wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                        // remaining1 is the first word, keeping one leading space if the text
                        // began with one; " total 12" gives " total".
                        string remaining1 = remaining.TrimStart(' ');
                        if (remaining1.IndexOf(" ") > 0)
                        {
                            remaining1 = remaining1.Substring(0, remaining1.IndexOf(" "));
                        }
                        if (remaining.IndexOf(" ") == 0)
                        {
                            remaining1 = " " + remaining1;
                        }


                        // When the first word is wider than the characters free, a non-empty
                        // current key is closed and the text restarts on a new key without leading
                        // spaces.
                        if (chkAtnextPage && remaining1.Length > wStartPosition)
                        {
                            chkAtnextPage = false;
                            if (finalWrapStr[pageIndex].ToString().Length > 0)
                            {
                                pageIndex++;
                                startPosition = 0;
                                blockWidth = pageWidth;
                                if (feedUnits > 0)
                                {
                                    formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0;
                                }
                                finalWrapStr.Add(pageIndex, string.Empty);
                                blockWidth = pageWidth;
                                wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                remaining = remaining.TrimStart(' ');
                            }
                        }
                        else
                        {
                            chkAtnextPage = false;
                        }
                        // The whole text fits. Everything through its last inner space is written
                        // and the last word is kept pending, so it can join the next row; "ab cd"
                        // with 10 free writes "ab " and carries "cd".
                        if (remaining.Length < wStartPosition)
                        {
                            wrappedChar = remaining;
                            remaining = string.Empty;
                            if (wrappedChar.LastIndexOf(" ") > 0)
                            {
                                wrappedString = wrappedChar.Substring(0, wrappedChar.LastIndexOf(" ") + 1);
                                finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + wrappedString + formatInfo + ctrlCharRowSeparator;
                                blockWidth = blockWidth - startPosition - (wrappedString.Length * lineWidth * lineHeight);
                                wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                remaining = wrappedChar.Substring(wrappedChar.LastIndexOf(" ") + 1, wrappedChar.Length - wrappedString.Length) + remaining;
                                chkAtnextPage = true;
                            }
                            else
                            {
                                if (wrappedChar.Length > 0)
                                {
                                    finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + wrappedChar + formatInfo + ctrlCharRowSeparator;
                                    blockWidth = blockWidth - startPosition - (wrappedChar.Length * lineWidth * lineHeight);
                                    wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                }
                            }
                        }
                        // Wraps until the pending text fits in the characters still free on the
                        // current key.
                        while (remaining.Length > wStartPosition)
                        {
                            // After a break at a space, the next break is tried at the last space
                            // that lies within the free characters.
                            if (chkAtnextPage)
                            {
                                if (remaining.Length < wStartPosition)
                                {
                                    wrappedChar = remaining;
                                    remaining = string.Empty;
                                    pageIndex++;
                                    startPosition = 0;
                                    blockWidth = pageWidth;
                                    if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                    finalWrapStr.Add(pageIndex, string.Empty);
                                    chkAtnextPage = false;
                                    wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                }
                                else
                                {
                                    string newremaining = remaining;
                                    if (remaining.LastIndexOf(" ") > 0 && (remaining.LastIndexOf(" ") + 1) <= wStartPosition)
                                    {
                                        newremaining = remaining.Substring(0, remaining.LastIndexOf(" "));
                                        finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + newremaining + formatInfo + ctrlCharRowSeparator;
                                        // The kept text starts with the space, which marks the
                                        // word boundary for the next pass.
                                        remaining = remaining.Substring(remaining.LastIndexOf(" "));
                                        blockWidth = blockWidth - startPosition - (newremaining.Length * lineWidth * lineHeight);
                                        wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                        chkAtnextPage = true;
                                        // No characters left on this key, so a new one starts
                                        // before the next chunk is cut.
                                        if (wStartPosition == 0)
                                        {
                                            pageIndex++;
                                            startPosition = 0;
                                            blockWidth = pageWidth;
                                            if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                            finalWrapStr.Add(pageIndex, string.Empty);
                                            chkAtnextPage = false;
                                            wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                        }

                                        // The next chunk is at most the free character count; it
                                        // is written by the space check further down.
                                        if (remaining.Length > wStartPosition)
                                        {
                                            wrappedChar = remaining.Substring(0, wStartPosition);
                                            remaining = remaining.Substring(wStartPosition);
                                        } else
                                        {
                                            wrappedChar = remaining;
                                            remaining = string.Empty;
                                        }
                                    }
                                    else
                                    {

                                        // No usable space within reach, so the text moves to a new
                                        // key and is cut at its full width.
                                        if (remaining.Length > wStartPosition)
                                        {
                                            pageIndex++;
                                            startPosition = 0;
                                            blockWidth = pageWidth;
                                            if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                            finalWrapStr.Add(pageIndex, string.Empty);
                                            chkAtnextPage = false;
                                            wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                            if (remaining.Length > wStartPosition)
                                            {
                                                wrappedChar = remaining.Substring(0, wStartPosition);
                                                remaining = remaining.Substring(wStartPosition);
                                            }
                                            else
                                            {
                                                wrappedChar = remaining;
                                                remaining = string.Empty;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without the flag, the text is hard-cut at the free width, and
                                // the space check below can shorten the chunk. For example, with
                                // 10 free, "hello brave new world" gives "hello brav". "hello " is
                                // written and "brave new world" goes back as pending text.
                                wrappedChar = remaining.Substring(0, wStartPosition);
                                remaining = remaining.Substring(wStartPosition);
                            }

                            // When the chunk has an inner space, only the part through the last
                            // space is written, and the tail goes back to the front of the pending
                            // text.
                            if (wrappedChar.LastIndexOf(" ") > 0)
                            {
                                wrappedString = wrappedChar.Substring(0, wrappedChar.LastIndexOf(" ") + 1);
                                finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + wrappedString + formatInfo + ctrlCharRowSeparator;
                                
                                if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                blockWidth = blockWidth - startPosition - (wrappedString.Length * lineWidth * lineHeight);
                                remaining = wrappedChar.Substring(wrappedChar.LastIndexOf(" ") + 1) + remaining;
                                wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                chkAtnextPage = true;
                                // If only a single space is left, it is dropped and a new key
                                // starts for the next row.
                                if (remaining == " ")
                                {
                                    wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                    pageIndex++;
                                    startPosition = 0;
                                    blockWidth = pageWidth;
                                    if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                    finalWrapStr.Add(pageIndex, string.Empty);
                                    chkAtnextPage = false;
                                    remaining = string.Empty;
                                }
                            }
                            else
                            {
                                // A chunk with no inner space, a single long word, is written
                                // whole.
                                if (wrappedChar.Length > 0)
                                {
                                    finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + wrappedChar + formatInfo + ctrlCharRowSeparator;
                                    if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                }
                                // The chunk used up every free character and text remains, so a
                                // new key starts instead of charging the budget.
                                if ((wrappedChar.Length == wStartPosition) && remaining.Length > 0)
                                {
                                    pageIndex++;
                                    startPosition = 0;
                                    blockWidth = pageWidth;
                                    wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                    if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                    finalWrapStr.Add(pageIndex, string.Empty);
                                    chkAtnextPage = false;
                                    if (remaining == " ") { remaining = string.Empty; }
                                }
                                else
                                {
                                    blockWidth = blockWidth - startPosition - (wrappedChar.Length * lineWidth * lineHeight);
                                    wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                }
                            }
                        }

                        // Text left after the loop fits the free characters. It is written up to
                        // its last space if that space is in reach, otherwise it is written whole.
                        if (chkAtnextPage == false && remaining.Length > 0)
                        {
                            if ((remaining.LastIndexOf(" ") > 0) && ((remaining.LastIndexOf(" ") + 1) <= wStartPosition))
                            {
                                wrappedString = remaining.Substring(0, remaining.LastIndexOf(" "));
                                finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + wrappedString + formatInfo + ctrlCharRowSeparator;
                                if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                remaining = remaining.Substring(remaining.LastIndexOf(" "));
                                blockWidth = blockWidth - startPosition - (wrappedString.Length * lineWidth * lineHeight);
                                wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                            }
                            else
                            {
                                finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + formatInfo + ctrlCharRowSeparator;
                                if (feedUnits > 0) { formatInfo = CheckUnitFeed(formatInfo); feedUnits = 0; }
                                blockWidth = blockWidth - startPosition - (remaining.Length * lineWidth * lineHeight);
                                wStartPosition = (blockWidth - startPosition) / (lineWidth * lineHeight);
                                // When the text's only space is its final character, the flag is
                                // set so the next row's first word gets the fit check.
                                if ((remaining.IndexOf(" ") == (remaining.Length - 1)) && remaining.Length > 0) { chkAtnextPage = true; }
                                    remaining = string.Empty;
                            }                            
                        }

                         // Unit feed is applied at most once per row; CheckUnitFeed's result
                         // replaces formatInfo for the rest of the row.
                         if (feedUnits > 0 && words.Length > 0)
                        {
                            formatInfo = CheckUnitFeed(formatInfo);
                            feedUnits = 0;
                        }
                        // Each processed row ends with its format fields and a row separator on
                        // the current key, even when no text was written there.
                        finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + string.Empty + formatInfo + ctrlCharRowSeparator;
                        // Recorded so that text still pending is written and charged later with
                        // this row's format and size.
                        feedString = formatInfo;
                        heightChars = lineHeight;
                        widthChars = lineWidth;
                        linePtr++;
                    }
                }
            }
            // Any text still pending after the last row goes on the last key with its own row's
            // format.
            if (remaining.Length > 0)
                finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + remaining + feedString + ctrlCharRowSeparator;
            }
            catch (Exception ex) { throw ex; }        
            return finalWrapStr;
        }
        /// <summary>
        /// align 1 is left, 2 centre and 3 right. mode is compared to "PAGE" and "LINE". The method
        /// sets blockWidth and reqXPos, the left margin, then lays the data out and hands the table
        /// to the matching ProcessMultiLine method. The bitmap-only path also sets currentXPos.
        /// </summary>
        private void DoAlignment(string data, int align, string mode)
        {            
            try
            {
                int blockWidth = pageWidth;
                int reqXPos = xPosDefault;
                // Non-continuous media shifts the margin by nonContMediaGap.
                if (!isContinuous)
                {
                    reqXPos = reqXPos + nonContMediaGap;
                }
                // Page mode measures against the page area width pgWidth and starts at pgXPos,
                // unless a horizontal position pgHorPos is set.
                if (mode == "PAGE")                
                {
                    blockWidth = pgWidth;
                    if (pgHorPos == 0)
                    {
                        reqXPos = pgXPos;
                    }
                    else
                    {
                        reqXPos = pgHorPos;
                    }
                }


                // When rotated, the width is the label length in line mode and pgHeight in every
                // other mode.
                if ((rotationMode == "Left90") || (rotationMode == "Right90"))
                {
                    if (mode == "LINE")
                    {
                        blockWidth = labelLength;
                        if (!isContinuous)
                        {
                            reqXPos = xPosDefault + nonContMediaGap;
                        }

                    }
                    else
                    {
                        blockWidth = pgHeight;

                        if (!isContinuous)
                        {
                            if (pgHorPos == 0)
                            {
                                reqXPos = pgXPos + nonContMediaGap;
                            }
                            else
                            {
                                reqXPos = pgHorPos + nonContMediaGap;
                            }
                        }
                        else
                        {
                            if (pgHorPos == 0)
                            {
                                reqXPos = pgXPos;
                            }
                            else
                            {
                                reqXPos = pgHorPos;
                            }
                        }
                    }
                }
                // For page mode, this replaces any margin set above. The result depends only on
                // isContinuous, pgHorPos and nonContMediaGap: non-continuous with pgHorPos 40 and
                // gap 16 gives 56.
                if (mode == "PAGE")
                {
                    if (isContinuous)
                    {
                        reqXPos = 0;
                        if (pgHorPos > 0)
                        {
                            reqXPos = pgHorPos;
                        }
                    }
                    else
                    {
                        reqXPos = nonContMediaGap;
                        if (pgHorPos > 0)
                        {
                            reqXPos = pgHorPos + nonContMediaGap;
                        }
                    }
                }
                // Same shape as the table DoWrap returns: keys from 0, each holding the content
                // for one key.
                Hashtable finalWrapStr = new Hashtable();
                int bitmapWidth = 0;
                int pos3 = 0;
                int pos4 = 0;
                int pageIndex = 0;
                finalWrapStr.Add(pageIndex, string.Empty);
                // With no row separator, the data is taken as bitmap tokens only. A trailing
                // fragment without identifiers makes IndexOf return -1 and Substring throw.
                if (data.IndexOf(ctrlCharRowSeparator.ToString()) < 0)   
                    {
                        string output = data;
                        while (output.Length > 0)
                        {
                            pos3 = output.IndexOf(ctrlCharBmpIdentifier);
                            pos4 = output.IndexOf(ctrlCharBmpEndIdentifier);
                            int bmkey = Convert.ToInt32(output.Substring(pos3 + 1, pos4 - pos3 - 1));
                            BitmapInfo info = (BitmapInfo)hsBitmap[bmkey];
                            // Total width of all bitmaps, with 5 added for each, used for centring
                            // and right alignment.
                            bitmapWidth = bitmapWidth + info.width + 5;
                            output = output.Substring(pos4 + 1);
                        }
                        // Example with blockWidth 800, reqXPos 20 and bitmapWidth 300: centre
                        // gives 780 / 2 - 150 = 240 and right gives 780 - 300 = 480. A negative
                        // result is raised to reqXPos.
                        switch (align)
                        {
                            case 1:
                                currentXPos = reqXPos;
                                break;
                            case 2:
                                currentXPos = ((((blockWidth - reqXPos) / 2)) - ((bitmapWidth / 2)));
                                if (currentXPos < reqXPos) { currentXPos = reqXPos; }
                                break;
                            case 3:
                                currentXPos = ((blockWidth - reqXPos) - bitmapWidth);
                                if (currentXPos < reqXPos) { currentXPos = reqXPos; }
                                break;
                        }
                        // The clamp also covers align values other than 1 to 3, which leave
                        // currentXPos as it was.
                        if (currentXPos < reqXPos) { currentXPos = reqXPos; }
                        output = data;
                        // Width left on the current key for placing bitmaps in turn.
                        int tBlockWidth = blockWidth - reqXPos;

                        while (output.Length > 0)
                        {
                            pos3 = output.IndexOf(ctrlCharBmpIdentifier);
                            pos4 = output.IndexOf(ctrlCharBmpEndIdentifier);
                            // Despite its name, bmpWidth holds the hsBitmap key parsed from the
                            // token.
                            int bmpWidth = Convert.ToInt32(output.Substring(pos3 + 1, pos4 - pos3 - 1));
                            string imageOut = output.Substring(0, output.IndexOf(ctrlCharBmpEndIdentifier) + 1);
                            string wTemp = output;

                            BitmapInfo binfo = (BitmapInfo)hsBitmap[bmpWidth];                            
                            // The same size limits as in DoWrap; a failure throws
                            // PosControlException with ErrorCode.Illegal.
                            if (!isContinuous)
                            {
                                if (((pageWidth - (xPosDefault)) < (binfo.width + bitmapWidthIncrement)) || (binfo.height + bitmapHeightIncrement) > (labelLength - (yPosDefault) - nonContMediaGap))
                                    throw (new PosControlException("Bitmap Image too large", ErrorCode.Illegal));
                            }
                            else
                            {
                                if (((pageWidth - (xPosDefault)) < (binfo.width + bitmapWidthIncrement)))
                                    throw (new PosControlException("Bitmap Image too large", ErrorCode.Illegal));
                            }

                            // The bitmap does not fit in the width left, so it starts a new key
                            // with the full width.
                            if (tBlockWidth < (binfo.width + bitmapWidthIncrement))
                            {
                                pageIndex++;
                                finalWrapStr.Add(pageIndex, string.Empty);
                                tBlockWidth = blockWidth - reqXPos;
                                bitmapWidth = 0;
                                while (wTemp.Length > 0)
                                {
                                    pos3 = wTemp.IndexOf(ctrlCharBmpIdentifier);
                                    pos4 = wTemp.IndexOf(ctrlCharBmpEndIdentifier);
                                    int bmkey = Convert.ToInt32(wTemp.Substring(pos3 + 1, pos4 - pos3 - 1));
                                    binfo = (BitmapInfo)hsBitmap[bmkey];
                                    bitmapWidth = bitmapWidth + binfo.width + bitmapWidthIncrement;
                                    wTemp = wTemp.Substring(pos4 + 1);
                                }
                            }
                            // The whole token is appended and its width with bitmapWidthIncrement
                            // is charged before moving to the next token.
                            finalWrapStr[pageIndex] = finalWrapStr[pageIndex] + imageOut;
                            tBlockWidth = tBlockWidth - (binfo.width + bitmapWidthIncrement);
                            output = output.Substring(output.IndexOf(ctrlCharBmpEndIdentifier)+1);
                        }
                        // This path dispatches on mode alone, never to ProcessMultiLineRotate, and
                        // passes the last key used.
                        if (mode == "PAGE")
                        {
                            ProcessMultiLineForPage(pageIndex, finalWrapStr, align);

                        }
                        else
                        {
                            ProcessMultiLine(pageIndex, finalWrapStr, align);
                        }
                        return;
                    }
                    // Rows are wrapped to the width left of the margin; blockWidth 800 with
                    // reqXPos 20 gives DoWrap 780.
                    string[] strArray = data.Split(ctrlCharRowSeparator);
                    finalWrapStr = DoWrap(strArray, blockWidth - reqXPos);
                    // Rotation takes precedence over page mode. pageIndex is still 0 here, since
                    // every key DoWrap produced is in the table itself.
                    if ((rotationMode == "Left90") || (rotationMode == "Right90"))
                    {                        
                            ProcessMultiLineRotate(pageIndex, finalWrapStr, align, mode);
                        
                    }
                    else if (mode == "PAGE")
                    {
                        ProcessMultiLineForPage(pageIndex, finalWrapStr, align);
                    }
                    else
                    {
                        ProcessMultiLine(pageIndex, finalWrapStr, align);
                    }
                    
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
