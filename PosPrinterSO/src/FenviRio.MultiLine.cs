/*
 * Lays out and prints the formatted lines of one alignment block for a FenviRio POS printer
 * service object. ProcessMultiLine prints upright or turned 180 degrees, and
 * ProcessMultiLineRotate prints turned 90 degrees either way. Each line string holds items split
 * by ctrlCharRowSeparator; each item is a set of text fields split by ctrlCharColSeparator, and in
 * the upright method it may start with bitmap references into hsBitmap. A line goes through a
 * width pass that places the block, then a height pass that sizes the row, then a drawing pass
 * through WrapBitmap and FormDataCenterJustify. Both methods share class fields such as yPos,
 * currentXPos, curLineHeight, curHeightRatio, yPOSIncreased and the per-alignment start and end
 * positions; these carry over between calls, so the first-line overlap checks see where earlier
 * left and center blocks ended.
 */
using System;
using System.Collections;
using Microsoft.PointOfService;
using Microsoft.PointOfService.BaseServiceObjects;
using System.Web.Services;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
namespace PosPrinterSO
{
    public partial class FenviRio : PosPrinterBase
    {
        #region Alignment

        /// <summary>
        /// Values for the align argument of both methods. An align outside 1 to 3 matches no case
        /// in the start switches, so the start fields and currentXPos (yPos in the rotated method)
        /// keep whatever the previous call left there.
        /// </summary>
        private const int AlignLeft = 1;
        private const int AlignCenter = 2;
        private const int AlignRight = 3;

        #endregion

        #region ProcessLineMethod

        /// <summary>
        /// Prints every line of hsFormatted for one alignment block, upright or, when rotationMode
        /// is "Rotate180", mirrored across pageWidth. Each line except the last ends with a row
        /// step and a reset of the line height. The last line skips that step, so yPos stays on its
        /// row for the next block's call.
        /// </summary>
        private void ProcessMultiLine(int formedLineCount, Hashtable hsFormatted, int align)
        {
            try
            {
                // Reads values by int keys 0 to Count-1. A table keyed any other way gives null
                // for some key, and ToString then throws; the catch below passes that exception on
                // to the caller.
                string[] strData = new string[hsFormatted.Count];

                for (int inIndx = 0; inIndx < hsFormatted.Count; inIndx++)
                {
                    strData[inIndx] = hsFormatted[inIndx].ToString();
                }
                // The incoming formedLineCount is ignored and replaced with the last index. The
                // loop below therefore covers every entry of hsFormatted, and the later test "i !=
                // formedLineCount" means "not the last line".
                formedLineCount = hsFormatted.Count - 1;

                for (int i = 0; i < formedLineCount + 1; i++)
                {
                    if (strData[i] != null)
                    {
                        int width = 0;

                        // Lines that hold the row separator are item lists: text, possibly led by
                        // bitmaps. Lines without it take the else branch further down, where they
                        // are handled as bitmap references only.
                        if (strData[i].IndexOf(ctrlCharRowSeparator.ToString()) >= 0)
                        {
                            #region PreCalculation For Alignment

                            width = 0;

                            // Split leaves one extra piece after the final separator. The loops
                            // treat that piece as a terminator: any bitmap prefix it has is still
                            // measured and drawn, but its text fields are never read.
                            string[] itemArr = strData[i].Split(ctrlCharRowSeparator);

                            for (int arrIndx = 0; arrIndx <= itemArr.Length - 1; arrIndx++)
                            {
                                // An item whose first character is the bitmap marker carries one
                                // or more bitmap references before its text. With the markers
                                // shown as <start> and <end>, an example is
                                // <start>3<end><start>12<end> followed by the column fields.
                                if (itemArr[arrIndx].IndexOf(ctrlCharBmpIdentifier) == 0)
                                {
                                    // Takes everything up to and including the last end marker in
                                    // the item. In that example exactBmpString is
                                    // <start>3<end><start>12<end>, and the text part is left for
                                    // the column split.
                                    string exactBmpString = itemArr[arrIndx].Substring(0, itemArr[arrIndx].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                    string completeBmpString = exactBmpString;
                                    int wd = 0;
                                    // Walks the references one at a time. Each turn reads the
                                    // number between the first start marker and the first end
                                    // marker, then cuts the string after that end marker. The
                                    // example yields index 3, then index 12, and then the string
                                    // is empty.
                                    while (completeBmpString.Length > 0)
                                    {
                                        int bidx = completeBmpString.IndexOf(ctrlCharBmpIdentifier);
                                        int bIndx = completeBmpString.IndexOf(ctrlCharBmpEndIdentifier);

                                        // The number is parsed as an int key into hsBitmap. A
                                        // non-numeric value makes Convert.ToInt32 throw
                                        // FormatException. A key with no entry yields null, and
                                        // the width read that follows then throws.
                                        int pathIdx = Convert.ToInt32(completeBmpString.Substring(bidx + 1, bIndx - bidx - 1));
                                        BitmapInfo bInfo = (BitmapInfo)hsBitmap[pathIdx];
                                        // Each bitmap adds its width plus bitmapWidthIncrement.
                                        // With widths 100 and 60 and an increment of 8, the block
                                        // width grows by 108 and then by 68.
                                        wd = bInfo.width + bitmapWidthIncrement;
                                        width += wd;
                                        completeBmpString = completeBmpString.Substring(bIndx + 1);
                                    }
                                    // Strips the bitmap prefix so that the text fields after it
                                    // begin at the item's first character before the column split.
                                    itemArr[arrIndx] = itemArr[arrIndx].Replace(exactBmpString, string.Empty);
                                }

                                // Setting the index to Length ends the for loop after its
                                // increment. This is how the trailing piece after the last row
                                // separator is kept out of text handling.
                                if (arrIndx == itemArr.Length - 1)
                                {
                                    arrIndx = itemArr.Length;
                                }
                                else if (itemArr[arrIndx].IndexOf(ctrlCharColSeparator) > 0)
                                {
                                    // Field indexes in an item: 0 text, 1 horizontal scale, 2
                                    // vertical scale, 3 inHeight, 4 relTyOffset, 5 underline, 6
                                    // inverse, 7 rotation, 8 character width, 9 character height,
                                    // 10 thickness. Only items whose first column separator lies
                                    // past index 0, meaning their text is non-empty, are measured
                                    // here.
                                    string[] dataArr = itemArr[arrIndx].Split(ctrlCharColSeparator);
                                    string data = dataArr[0];
                                    int scaleX = Convert.ToInt32(dataArr[1]);
                                    int charWid = Convert.ToInt32(dataArr[8]);
                                    int relTyOffset = Convert.ToInt32(dataArr[4]);

                                    // Once the flag at index 3 or index 4 is positive, measuring
                                    // stops and any fields after it are left out of the width.
                                    if (relTyOffset > 0 || Convert.ToInt32(dataArr[3]) > 0)
                                    {
                                        arrIndx = itemArr.Length; 
                                    }
                                    else
                                    {
                                        // Text width is character width times horizontal scale
                                        // times character count. For example, "ABC" at scale 2
                                        // with 12-dot characters adds 12 x 2 x 3 = 72.
                                        width += (charWid * scaleX * (data.Length));
                                    }
                                }
                            }

                            // Turns the summed width into the block's starting x. A left block
                            // always starts at xPosDefault, and center and right blocks never
                            // start left of xPosDefault.
                            switch (align)
                            {

                                #region Left

                                case AlignLeft:

                                    leftXPosStart = xPosDefault;
                                    break;

                                #endregion

                                #region Center

                                case AlignCenter:
                                    // Centers within the span right of xPosDefault: with pageWidth
                                    // 800, xPosDefault 20 and width 72, the start is 780 / 2 - 36
                                    // = 354. A block wider than that span gives a result below
                                    // xPosDefault and is clamped to it.
                                    centerXPosStart = (pageWidth - xPosDefault) / 2 - width / 2;
                                    if (centerXPosStart < xPosDefault)
                                        centerXPosStart = xPosDefault;
                                    break;

                                #endregion

                                #region Right

                                case AlignRight:

                                    // A right block ends at pageWidth itself: the same 72-wide
                                    // block starts at 800 - 72 = 728.
                                    rightXPosStart = pageWidth - width;
                                    if (rightXPosStart < xPosDefault)
                                        rightXPosStart = xPosDefault;
                                    break;
                                #endregion
                            }
                            // Copies the start into currentXPos, the running x used while drawing.
                            // Under "Rotate180" the start is mirrored, so printing runs from the
                            // other edge.
                            switch (align)
                            {
                                #region Left

                                case AlignLeft:
                                    currentXPos = leftXPosStart;
                                    // The left mirror matches "Rotate180" exactly and uses
                                    // pageWidth - start, so start 20 gives 780. The center and
                                    // right cases compare case-insensitively and also subtract
                                    // xPosDefault, so a center start of 354 gives 800 - 20 - 354 =
                                    // 426.
                                    if (rotationMode == "Rotate180")
                                        currentXPos = pageWidth - leftXPosStart;
                                    break;
                                #endregion

                                #region Center

                                case AlignCenter:
                                    currentXPos = centerXPosStart;
                                    if (rotationMode.ToUpper() == ("Rotate180").ToUpper())
                                        currentXPos = pageWidth - xPosDefault - centerXPosStart;
                                    break;
                                #endregion

                                #region Right

                                case AlignRight:
                                    currentXPos = rightXPosStart;

                                    if (rotationMode.ToUpper() == ("Rotate180").ToUpper())
                                        currentXPos = pageWidth - xPosDefault - rightXPosStart;
                                    break;
                                #endregion

                            }
                            // On the first line only, checks whether this block would run into a
                            // left or center block that an earlier call already printed on the
                            // same row. It uses the leftXPosEnd and centerXPosEnd those calls
                            // left, together with the leftText, centerText and rightText fields.
                            if (i == 0)
                            {
                                switch (align)
                                {
                                    #region Left

                                    case AlignLeft:
                                        // A left block has nothing earlier on the row to compare
                                        // with, so it only sets centerXPosStart back to
                                        // xPosDefault.
                                        centerXPosStart = xPosDefault;

                                        break;

                                    #endregion

                                    #region Center

                                    case AlignCenter:
                                        // When rotated 180 degrees, an overlap only sets
                                        // yPOSIncreased here. The saved flag then adds the new
                                        // row's height to yPos after the height pass, because the
                                        // rotated layout steps before drawing a row rather than
                                        // after.
                                        if (rotationMode == "Rotate180")
                                        {
                                            if ((leftXPosEnd < currentXPos) && leftText.Length > 0 && centerText.Length > 0)
                                            {
                                                yPOSIncreased = true;
                                            }
                                        }
                                        else
                                        {
                                            // Upright, the center block drops one row when the
                                            // left block's end lies past the center start and both
                                            // texts are non-empty. yPos then grows by
                                            // curLineHeight x curHeightRatio, which is the height
                                            // the previous call left.
                                            if ((leftXPosEnd > centerXPosStart) && leftText.Length > 0 && centerText.Length > 0)
                                            {
                                                yPos = yPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                        }
                                        break;

                                    #endregion

                                    #region Right

                                    case AlignRight:
                                        if (rotationMode == "Rotate180")
                                        {
                                            // The right block first compares against the center
                                            // block's end. Only when the center text is empty does
                                            // it compare against the left block's end.
                                            if (centerXPosEnd < currentXPos && (centerText.Length > 0) && (rightText.Length > 0))
                                            {
                                                yPOSIncreased = true;
                                            }
                                            else if (leftXPosEnd < currentXPos && (centerText.Length == 0) && (rightText.Length > 0) && (leftText.Length > 0))
                                            {
                                                yPOSIncreased = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((centerXPosEnd > rightXPosStart) && (centerText.Length > 0) && (rightText.Length > 0))
                                            {
                                                yPos = yPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd > rightXPosStart) && (centerText.Length == 0) && (rightText.Length > 0) && (leftText.Length > 0))
                                            {
                                                yPos = yPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                        }
                                        break;

                                    #endregion
                                }
                            }
                        #endregion
                        }
                        // Saves yPOSIncreased before the height pass clears it, because the
                        // Rotate180 step after that pass still needs to know whether this row
                        // starts fresh.
                        bool flag = yPOSIncreased;
                        if (strData[i].IndexOf(ctrlCharRowSeparator.ToString()) >= 0)
                        {
                            #region PreCalculation For curLineHeight & curHeightRatio
                            // Height pass: finds the tallest item on the row. While yPOSIncreased
                            // is set, the first item replaces the height outright, and later items
                            // can only raise curLineHeight and curHeightRatio.
                            string[] itemArr = strData[i].Split(ctrlCharRowSeparator);

                            for (int arrIndx = 0; arrIndx <= itemArr.Length - 1; arrIndx++)
                            {

                                if (itemArr[arrIndx].IndexOf(ctrlCharBmpIdentifier) == 0)
                                {

                                    string exactBmpString = itemArr[arrIndx].Substring(0, itemArr[arrIndx].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                    string completeBmpString = exactBmpString;
                                    while (completeBmpString.Length > 0)
                                    {

                                        int bidx = completeBmpString.IndexOf(ctrlCharBmpIdentifier);
                                        int bIndx = completeBmpString.IndexOf(ctrlCharBmpEndIdentifier);

                                        int pathIdx = Convert.ToInt32(completeBmpString.Substring(bidx + 1, bIndx - bidx - 1));
                                        BitmapInfo bInfo = (BitmapInfo)hsBitmap[pathIdx];
                                        int heig = 0;
                                        heig = bInfo.height + bitmapHeightIncrement;
                                        // On a fresh row, a bitmap sets curLineHeight to its
                                        // height plus bitmapHeightIncrement and leaves
                                        // curHeightRatio unchanged. Otherwise it replaces both
                                        // values only when it is taller than height x ratio, and
                                        // the ratio then becomes 1 so the bitmap height counts
                                        // unscaled.
                                        if (yPOSIncreased)
                                        {
                                            yPOSIncreased = false;
                                            curLineHeight = heig;
                                        }
                                        else if ((curLineHeight * curHeightRatio) < heig)
                                        {
                                            curLineHeight = heig;
                                            curHeightRatio = 1;
                                        }
                                        completeBmpString = completeBmpString.Substring(bIndx + 1);
                                    }
                                    itemArr[arrIndx] = itemArr[arrIndx].Replace(exactBmpString, string.Empty);
                                
                                }

                                // Same terminator rule as in the width pass. Unlike that pass,
                                // every other item is split here no matter where its column
                                // separator lies.
                                if (arrIndx == itemArr.Length - 1)
                                {
                                    arrIndx = itemArr.Length;
                                }
                                else
                                {
                                    // Only the character height, the vertical scale and the
                                    // thickness affect this pass.
                                    string[] dataArr = itemArr[arrIndx].Split(ctrlCharColSeparator);
                                    string data = dataArr[0];
                                    int scaleX = Convert.ToInt32(dataArr[1]);
                                    int scaleY = Convert.ToInt32(dataArr[2]);
                                    int charHgt = Convert.ToInt32(dataArr[9]);
                                    int charWid = Convert.ToInt32(dataArr[9]);
                                    int thickValue = Convert.ToInt32(dataArr[10]);

                                    // Thick text gets extra height. With character height 24,
                                    // thickness 2 and thinknessFactor 3, the item counts as 24 +
                                    // (2 x 3 + 5) = 35.
                                    if (thickValue > 0)
                                    {
                                        charHgt = charHgt + ((thickValue * thinknessFactor) + 5);
                                    }

                                    // The first item on a fresh row sets both height and ratio.
                                    // Each later item keeps the larger of each one separately: a
                                    // row holding (24, scale 2) and (30, scale 1) ends with height
                                    // 30 and ratio 2, so the row is 60 high.
                                    if (yPOSIncreased)
                                    {
                                        yPOSIncreased = false;
                                        curLineHeight = charHgt;
                                        curHeightRatio = scaleY;
                                    }
                                    else
                                    {
                                        if (curLineHeight < charHgt)
                                            curLineHeight = charHgt;
                                        if (curHeightRatio < scaleY)
                                            curHeightRatio = scaleY;
                                    }
                                }
                            }
                            // Under Rotate180 the row step happens here, before drawing and using
                            // this row's height. The upright case instead steps after the row,
                            // below.
                            if (rotationMode.ToUpper() == ("Rotate180").ToUpper())
                            {
                                if (flag)
                                    yPos += curLineHeight * curHeightRatio;
                            }
                            #endregion
                            // Passes the row's full height on before anything is drawn: to
                            // PrintOnNonContinuous for non-continuous media, or to PrintOnPageMode
                            // for continuous media when pgWidth is positive. Continuous media with
                            // pgWidth of 0 or less calls neither.
                            if (!isContinuous)
                            {
                                PrintOnNonContinuous(curLineHeight * curHeightRatio);
                            }
                            else if (pgWidth > 0)
                            {
                                PrintOnPageMode(curLineHeight * curHeightRatio);
                            }

                            #region Print Actual Data
                            // Drawing pass. The line is split again because the passes above
                            // stripped the bitmap prefixes from their own item arrays.
                            itemArr = strData[i].Split(ctrlCharRowSeparator);

                            for (int arrIndx = 0; arrIndx <= itemArr.Length - 1; arrIndx++)
                            {

                                if (itemArr[arrIndx].IndexOf(ctrlCharBmpIdentifier) == 0)
                                {

                                    string exactBmpString = itemArr[arrIndx].Substring(0, itemArr[arrIndx].LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                    string completeBmpString = exactBmpString;
                                    while (completeBmpString.Length > 0)
                                    {

                                        int bidx = completeBmpString.IndexOf(ctrlCharBmpIdentifier);
                                        int bIndx = completeBmpString.IndexOf(ctrlCharBmpEndIdentifier);

                                        int pathIdx = Convert.ToInt32(completeBmpString.Substring(bidx + 1, bIndx - bidx - 1));
                                        BitmapInfo bInfo = (BitmapInfo)hsBitmap[pathIdx];

                                        // Each bitmap is drawn at the current x and yPos with the
                                        // "LINE" mode string. Whatever WrapBitmap leaves in
                                        // currentXPos is used by the next bitmap and by the text
                                        // that follows.
                                        WrapBitmap(Convert.ToInt32(pathIdx), currentXPos, yPos, "LINE");

                                        completeBmpString = completeBmpString.Substring(bIndx + 1);
                                        // Records where left and center blocks stop, for the next
                                        // call's overlap check. Right blocks record nothing, since
                                        // no check in these methods reads a right end.
                                        switch (align)
                                        {
                                            case AlignLeft:
                                                leftXPosEnd = currentXPos;
                                                break;
                                            case AlignCenter:
                                                centerXPosEnd = currentXPos;
                                                break;

                                        }
                                    }
                                    itemArr[arrIndx] = itemArr[arrIndx].Replace(exactBmpString, string.Empty);
                                }

                                if (arrIndx == itemArr.Length - 1)
                                {
                                    arrIndx = itemArr.Length;
                                }
                                else
                                {

                                    int scaleY = 0;
                                    string[] dataArr = itemArr[arrIndx].Split(ctrlCharColSeparator);
                                    string data = dataArr[0];
                                    int scaleX = Convert.ToInt32(dataArr[1]);
                                    int inHeight = Convert.ToInt32(dataArr[3]);
                                    scaleY = Convert.ToInt32(dataArr[2]);

                                    int charHeight = Convert.ToInt32(dataArr[9]);
                                    int charWidth = Convert.ToInt32(dataArr[8]);
                                    int relTyOffset = Convert.ToInt32(dataArr[4]);

                                    // A positive offset in field 4 moves the item to its own row.
                                    // yPos goes down one row if the text is non-empty, back up one
                                    // row if this is the first item, and then down by the offset.
                                    // With a 30-high row and offset 10, a first item with text
                                    // nets +10, a later item with text +40, and a first item with
                                    // empty text -20.
                                    if (relTyOffset > 0)
                                    {
                                        if (data.Length > 0)
                                            yPos = yPos + (curLineHeight * curHeightRatio);
                                        if (arrIndx == 0)
                                            yPos = yPos - (curLineHeight * curHeightRatio);
                                        yPos = yPos + relTyOffset;
                                    }

                                    // Items with a positive field 3 or a positive offset are
                                    // placed on their own. currentXPos is recomputed from this
                                    // item's text width alone, not from the block width found
                                    // earlier.
                                    if (relTyOffset > 0 || inHeight > 0)
                                    {
                                        // With pageWidth 800, xPosDefault 20 and text "AB" at
                                        // scale 1 with 12-dot characters (width 24): left gives
                                        // 20, center 390 - 12 = 378, and right 800 - 20 - 24 =
                                        // 756. Any align other than left or center takes the right
                                        // formula.
                                        if (align == AlignLeft)
                                            currentXPos = xPosDefault;
                                        else if (align == AlignCenter)
                                            currentXPos = ((pageWidth - xPosDefault) / 2) - ((data.Length * scaleX * (charWidth)) / 2);
                                        else
                                            currentXPos = pageWidth - xPosDefault - (data.Length * scaleX * (charWidth));

                                        // Mirrors the same way as the center and right cases
                                        // above, with an exact match on the rotation name.
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - xPosDefault - currentXPos;

                                        // Leaves yPOSIncreased set, so when this is the last line
                                        // the next call's height pass starts its row from scratch.
                                        yPOSIncreased = true;
                                    }

                                    // Underline stays on unless field 5 reads "FALSE" in any
                                    // letter case. An empty or any other value still counts as
                                    // underlined.
                                    string isUnderLineString = dataArr[5];
                                    bool isUnderLine = true;

                                    if (isUnderLineString.ToUpper() == "FALSE")
                                        isUnderLine = false;

                                    int thickNessVal = Convert.ToInt32(dataArr[10]);
                                    string isInverse = dataArr[6];
                                    int rotationVal2 = Convert.ToInt32(dataArr[7]);

                                    // Hands the item's parsed fields to FormDataCenterJustify.
                                    // Field 6 goes through as the raw string and field 7 as an
                                    // int.
                                    FormDataCenterJustify(data, scaleX, scaleY, charHeight, isInverse, rotationVal2, charWidth, isUnderLine, thickNessVal);

                                    // The end is read from currentXPos after the call, so it is
                                    // wherever drawing left the x position.
                                    switch (align)
                                    {
                                        case AlignLeft:
                                            leftXPosEnd = currentXPos;
                                            break;
                                        case AlignCenter:
                                            centerXPosEnd = currentXPos;
                                            break;
                                    }
                                }
                            }

                            // Between rows, upright printing moves yPos down by this row's height;
                            // under Rotate180 that step already happened before drawing. Every
                            // non-last row then marks the next row fresh and resets the height and
                            // ratio to lineHeight and curVertScale. The last row skips all of this
                            // and leaves the state for the next call.
                            if (i != formedLineCount)
                            {
                                if (rotationMode.ToUpper() != ("Rotate180").ToUpper())
                                {
                                    yPos = yPos + (curLineHeight * curHeightRatio);
                                    yPOSIncreased = true;
                                }
                                yPOSIncreased = true;
                                curLineHeight = lineHeight;
                                curHeightRatio = curVertScale;
                            }
                            #endregion
                        }
                        else
                        {
                            #region PreCalculation For curLineHeight & curHeightRatio
                            // Without a row separator, the line is read as bitmap references only.
                            // Any text after the last end marker is not drawn.
                            string data = strData[i];
                            int wid = 0;

                            // If the line has no end marker, LastIndexOf gives -1, the substring
                            // is empty, and the loop adds nothing, so wid stays 0.
                            string exactBmpString = data.Substring(0, data.LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                            string completeBmpString = exactBmpString;
                            while (completeBmpString.Length > 0)
                            {

                                int bidx = completeBmpString.IndexOf(ctrlCharBmpIdentifier);
                                int bIndx = completeBmpString.IndexOf(ctrlCharBmpEndIdentifier);

                                int pathIdx = Convert.ToInt32(completeBmpString.Substring(bidx + 1, bIndx - bidx - 1));
                                BitmapInfo bInfo = (BitmapInfo)hsBitmap[pathIdx];
                                wid = wid + bInfo.width + bitmapWidthIncrement;
                                completeBmpString = completeBmpString.Substring(bIndx + 1);

                            }

                            // Only a line that starts with the bitmap marker is placed and drawn.
                            // Any other line here draws nothing, but it still takes the row step
                            // at the end when it is not the last line.
                            if (data.IndexOf(ctrlCharBmpIdentifier) == 0)
                            {
                                switch (align)
                                {

                                    #region Left

                                    case AlignLeft:

                                        leftXPosStart = xPosDefault;
                                        break;

                                    #endregion

                                    #region Center

                                    case AlignCenter:
                                        // Same centering as for item lines, using the summed
                                        // bitmap width wid.
                                        centerXPosStart = (pageWidth - xPosDefault) / 2 - wid / 2;
                                        if (centerXPosStart < xPosDefault)
                                            centerXPosStart = xPosDefault;
                                        break;

                                    #endregion

                                    #region Right

                                    case AlignRight:

                                        // For bitmap-only lines the right start also leaves
                                        // xPosDefault free at the right edge: wid 200 on an 800
                                        // page with xPosDefault 20 starts at 580.
                                        rightXPosStart = pageWidth - xPosDefault - wid;
                                        if (rightXPosStart < xPosDefault)
                                            rightXPosStart = xPosDefault;
                                        break;
                                    #endregion
                                }
                                switch (align)
                                {
                                    #region Left

                                    case AlignLeft:

                                        currentXPos = leftXPosStart;
                                        // Bitmap-only lines mirror every alignment as pageWidth -
                                        // start, with an exact match on "Rotate180".
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - leftXPosStart;
                                        break;
                                    #endregion

                                    #region Center

                                    case AlignCenter:
                                        currentXPos = centerXPosStart;
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - centerXPosStart;
                                        break;
                                    #endregion

                                    #region Right

                                    case AlignRight:

                                        currentXPos = rightXPosStart;
                                        if (rotationMode == "Rotate180")
                                            currentXPos = pageWidth - rightXPosStart;
                                        break;
                                    #endregion
                                }

                                // Same first-line overlap checks as for item lines, but there is
                                // no separate Rotate180 form, so an overlap always moves yPos
                                // here.
                                if (i == 0)
                                {
                                    switch (align)
                                    {
                                        #region Left

                                        case AlignLeft:

                                            centerXPosStart = xPosDefault;
                                            break;
                                        #endregion

                                        #region Center

                                        case AlignCenter:

                                            if ((leftXPosEnd > centerXPosStart) && leftText.Length > 0 && centerText.Length > 0)
                                            {
                                                yPos = yPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                            break;
                                        #endregion

                                        #region Right

                                        case AlignRight:

                                            if ((centerXPosEnd > rightXPosStart) && centerText.Length > 0 && rightText.Length > 0)
                                            {
                                                yPos = yPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd > rightXPosStart) && centerText.Length == 0 && rightText.Length > 0 && leftText.Length > 0)
                                            {
                                                yPos = yPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                            break;
                                        #endregion
                                    }
                                }


                                exactBmpString = data.Substring(0, data.LastIndexOf(ctrlCharBmpEndIdentifier) + 1);
                                completeBmpString = exactBmpString;
                                while (completeBmpString.Length > 0)
                                {

                                    int bidx = completeBmpString.IndexOf(ctrlCharBmpIdentifier);
                                    int bIndx = completeBmpString.IndexOf(ctrlCharBmpEndIdentifier);

                                    int pathIdx = Convert.ToInt32(completeBmpString.Substring(bidx + 1, bIndx - bidx - 1));
                                    BitmapInfo bInfo = (BitmapInfo)hsBitmap[pathIdx];
                                    int heig = 0;
                                    heig = bInfo.height + bitmapHeightIncrement;

                                    // Rejects a bitmap that cannot fit before anything on the line
                                    // is drawn. Its width plus bitmapWidthIncrement must not
                                    // exceed pageWidth - xPosDefault. On non-continuous media, its
                                    // height plus bitmapHeightIncrement must also fit within
                                    // labelLength - yPosDefault - nonContMediaGap; on continuous
                                    // media only the width is checked.
                                    if (!isContinuous)
                                    {
                                        if ((pageWidth - xPosDefault < bInfo.width + bitmapWidthIncrement) || (bInfo.height + bitmapHeightIncrement) > (labelLength - yPosDefault - nonContMediaGap))
                                        {
                                            throw new PosControlException("Bitmap Image too large", ErrorCode.Illegal);
                                        }
                                    }
                                    else
                                    {
                                        if (pageWidth - xPosDefault < bInfo.width + bitmapWidthIncrement)
                                        {
                                            throw new PosControlException("Bitmap Image too large", ErrorCode.Illegal);
                                        }
                                    }

                                    // Same height rule as for bitmaps in item lines: replace on a
                                    // fresh row, otherwise take over only when taller, with the
                                    // ratio set to 1.
                                    if (yPOSIncreased)
                                    {
                                        yPOSIncreased = false;
                                        curLineHeight = heig;
                                    }
                                    else if ((curLineHeight * curHeightRatio) < heig)
                                    {
                                        curLineHeight = heig;
                                        curHeightRatio = 1;
                                    }
                                    completeBmpString = completeBmpString.Substring(bIndx + 1);
                                }
                                #endregion
                                // Same hand-off of the row height as for item lines.
                                if (!isContinuous)
                                {
                                    PrintOnNonContinuous(curLineHeight * curHeightRatio); 
                                }
                                else if (pgWidth > 0)
                                {
                                    PrintOnPageMode(curLineHeight * curHeightRatio);
                                }


                                #region PrintBitmap

                                // Walks the saved reference string again from its start, because
                                // the height pass used up completeBmpString.
                                completeBmpString = exactBmpString;
                                while (completeBmpString.Length > 0)
                                {

                                    int bidx = completeBmpString.IndexOf(ctrlCharBmpIdentifier);
                                    int bIndx = completeBmpString.IndexOf(ctrlCharBmpEndIdentifier);

                                    int pathIdx = Convert.ToInt32(completeBmpString.Substring(bidx + 1, bIndx - bidx - 1));
                                    BitmapInfo bInfo = (BitmapInfo)hsBitmap[pathIdx];
                                    WrapBitmap(Convert.ToInt32(pathIdx), currentXPos, yPos, "LINE");

                                    completeBmpString = completeBmpString.Substring(bIndx + 1);
                                }

                                // Ends are recorded once, after all the bitmaps, and only for left
                                // and center blocks.
                                switch (align)
                                {
                                    case AlignLeft:
                                        leftXPosEnd = currentXPos;
                                        break;
                                    case AlignCenter:
                                        centerXPosEnd = currentXPos;
                                        break;

                                }
                            }

                            #endregion
                            // This row step uses curVertScale rather than the running ratio. It
                            // runs for every non-last line of this kind, whether or not anything
                            // was drawn.
                            if (i != formedLineCount)
                            {
                                yPos = yPos + (curLineHeight * curVertScale);
                                yPOSIncreased = true;
                                curLineHeight = lineHeight;
                                curHeightRatio = curVertScale;
                            }
                        }
                    }
                }
            }
            catch (Exception m)
            {
                throw m;
            }
        }

        /// <summary>
        /// Function to process the formatted lines for rotated printing
        /// </summary>
        /// <param name="formedLineCount">formedLineCount</param>
        /// <param name="hsFormatted">the hashtable with line text</param>
        /// <param name="align">alignment</param>
        /// <param name="mode">mode</param>
        private void ProcessMultiLineRotate(int formedLineCount, Hashtable hsFormatted, int align, string mode)
        {
            try
            {
                // Here the two position fields swap roles: yPos holds the position along the
                // printed line, and currentXPos moves from row to row, growing under "Left90" and
                // shrinking under any other rotation. Bitmap markers are not handled in this
                // method.
                string[] strData = new string[hsFormatted.Count];
                int inIndx;

                for (inIndx = 0; inIndx < hsFormatted.Count; inIndx++)
                {
                    strData[inIndx] = hsFormatted[inIndx].ToString();
                }
                // As in ProcessMultiLine, the argument is replaced by the last index of
                // hsFormatted.
                formedLineCount = hsFormatted.Count - 1;

                // tempLength is the usable length along the line and maxXLimit the span used for
                // centering and right alignment. heightLimit bounds the right clamp and the Left90
                // overlap tests, and tempPgXPos is the lowest allowed start.
                int width = 0;
                int heightLimit = 0;
                int maxXLimit = 0;
                int tempPgXPos = xPosDefault;
                int tempLength = 0;
                // Exact match on "LINE". Any other mode string, including "line", takes the page
                // branch.
                if (mode == "LINE")
                {
                    maxXLimit = pageWidth;
                    tempLength = labelLength;
                    // The media gap is only taken off labels longer than 350 on non-continuous
                    // media; a 600 label with a 24 gap gives 576.
                    if (labelLength > 350 && !isContinuous)
                        tempLength = labelLength - nonContMediaGap;

                    heightLimit = labelLength;
                    // maxXLimit ends up equal to tempLength, replacing the pageWidth set above, so
                    // centering in line mode uses the label length.
                    maxXLimit = tempLength;
                    tempPgXPos = xPosDefault;
                }
                else
                {
                    // Page mode measures along pgHeight, and heightLimit also includes the pgYPos
                    // offset.
                    tempLength = pgHeight;
                    heightLimit = pgHeight + pgYPos;
                    maxXLimit = tempLength;
                    if (rotationMode.ToUpper() == "Left90".ToUpper())
                    {
                        tempPgXPos = pgHorPos;
                        // pgHorPos is a class field. Its value moves into tempPgXPos and the field
                        // is set to 0, so anything that reads pgHorPos after this call sees 0.
                        pgHorPos = 0;
                        tempLength += pgYPos;

                        // For Left90 page mode on non-continuous media, tempLength loses the gap,
                        // while heightLimit gains pgYPos again for center blocks and then loses
                        // the gap.
                        if (!isContinuous)
                        {
                            tempLength -= nonContMediaGap;

                            if (align == AlignCenter)
                            {
                                heightLimit += pgYPos;
                            }

                            heightLimit -= nonContMediaGap;
                        }
                        else if (align == AlignCenter)
                        {
                            heightLimit += pgYPos;
                        }
                    }
                    else
                    {
                        // Other rotations fold pgYPos and pgHorPos into the start bound, and they
                        // also set pgHorPos to 0.
                        tempPgXPos = pgYPos + pgHorPos;
                        pgHorPos = 0;
                    }
                }

                // A second gap subtraction for page mode on non-continuous media. Traced for
                // Left90 and center with pgHeight 400, pgYPos 50 and gap 24: maxXLimit 400,
                // tempLength 400 + 50 - 24 = 426, heightLimit 450 + 50 - 24 - 24 = 452.
                if (mode != "LINE" && !isContinuous)
                    heightLimit -= nonContMediaGap;


                for (int i = 0; i < formedLineCount + 1; i++)
                {
                    if (strData[i] != null)
                    {
                        width = 0;
                        if (strData[i].IndexOf(ctrlCharRowSeparator.ToString()) >= 0)
                        {
                            #region PreCalculation For Alignment

                            width = 0;
                            string[] itemArr = strData[i].Split(ctrlCharRowSeparator);

                            // Width pass over every piece except the trailing one. Items are read
                            // as text fields only.
                            for (int inIdx = 0; inIdx < itemArr.Length - 1; inIdx++)
                            {

                                string[] dataArr = itemArr[inIdx].Split(ctrlCharColSeparator);
                                string data = dataArr[0];
                                int scaleX = Convert.ToInt32(dataArr[1]);
                                int charWid = Convert.ToInt32(dataArr[8]);
                                int relTyOffset = Convert.ToInt32(dataArr[4]);
                                int inHeight = Convert.ToInt32(dataArr[3]);


                                // Because the sum stops at the first such item, only the items
                                // before it set the block width used for placement.
                                if (inHeight > 0 || relTyOffset > 0)
                                {
                                    inIdx = itemArr.Length;
                                }
                                else
                                {
                                    width += (charWid * scaleX * (data.Length));
                                }
                            }

                            switch (align)
                            {

                                #region Left

                                case AlignLeft:
                                    leftXPosStart = tempPgXPos;
                                    // In page mode, a left block changes the local tempPgXPos
                                    // right after using it: to pgYPos under "Right90", otherwise
                                    // to 0. The first-line reset below and every later line of
                                    // this call use that new bound.
                                    if (mode.ToUpper() == "PAGE")
                                    {
                                        if (rotationMode == "Right90")
                                        {
                                            tempPgXPos = pgYPos;
                                        }
                                        else
                                            tempPgXPos = 0;
                                    }
                                    break;
                                #endregion

                                #region Center

                                case AlignCenter:
                                    // Centers on maxXLimit with no start offset: with maxXLimit
                                    // 576 and width 120, the start is 288 - 60 = 228, clamped to
                                    // at least tempPgXPos.
                                    centerXPosStart = maxXLimit / 2 - width / 2;
                                    if (centerXPosStart < tempPgXPos)
                                        centerXPosStart = tempPgXPos;
                                    break;
                                #endregion

                                #region Right

                                case AlignRight:
                                    rightXPosStart = maxXLimit - width;
                                    if (rightXPosStart < tempPgXPos)
                                        rightXPosStart = tempPgXPos;
                                    break;
                                #endregion

                            }

                            // Under Left90 the line runs from the far end, so yPos counts back
                            // from tempLength. For the center example, 576 - 228 = 348, plus a 24
                            // gap gives 372, clamped to tempLength.
                            if (rotationMode == "Left90")
                            {
                                switch (align)
                                {
                                    #region Left

                                    case AlignLeft:

                                        yPos = tempLength - leftXPosStart;
                                        break;
                                    #endregion

                                    #region Center

                                    case AlignCenter:

                                        yPos = tempLength - centerXPosStart;
                                        yPos = yPos + nonContMediaGap;
                                        if (yPos > tempLength)
                                            yPos = tempLength;

                                        break;
                                    #endregion

                                    #region Right

                                    case AlignRight:

                                        yPos = tempLength - rightXPosStart;
                                        yPos = yPos + nonContMediaGap;
                                        // The right case tests yPos against heightLimit but clamps
                                        // it to tempLength.
                                        if (yPos > heightLimit)
                                            yPos = tempLength;

                                        break;
                                    #endregion
                                }
                            }
                            else
                            {
                                // Any rotation other than "Left90" uses the start itself as yPos.
                                switch (align)
                                {
                                    #region Left

                                    case AlignLeft:
                                        yPos = leftXPosStart;
                                        break;
                                    #endregion

                                    #region Center

                                    case AlignCenter:
                                        yPos = centerXPosStart;
                                        break;
                                    #endregion

                                    #region Right

                                    case AlignRight:
                                        yPos = rightXPosStart;
                                        break;
                                        #endregion
                                }
                            }

                            // First-line overlap checks along the rotated axis, against
                            // leftXPosEnd and centerXPosEnd, which this method records as yPos
                            // values. An overlap moves currentXPos by one row: back under
                            // "Right90" and forward otherwise.
                            if (i == 0)
                            {
                                switch (align)
                                {
                                    #region Left

                                    case AlignLeft:
                                        centerXPosStart = tempPgXPos;

                                        break;
                                    #endregion

                                    #region Center

                                    case AlignCenter:
                                        if (rotationMode == "Right90")
                                        {
                                            if ((leftXPosEnd > centerXPosStart) && leftText.Length > 0 && centerText.Length > 0)
                                            {
                                                currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                        }
                                        else
                                        {
                                            // Left90 positions count from the far end, so the
                                            // center start is turned into that form as heightLimit
                                            // - centerXPosStart + nonContMediaGap before
                                            // comparing. A left end below that value counts as
                                            // overlap.
                                            if ((leftXPosEnd < heightLimit - centerXPosStart + nonContMediaGap) && leftText.Length > 0 && centerText.Length > 0)
                                            {
                                                currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                        }
                                        break;
                                    #endregion

                                    #region Right

                                    case AlignRight:

                                        if (rotationMode == "Right90")
                                        {
                                            if ((centerXPosEnd > rightXPosStart) && centerText.Length > 0 && rightText.Length > 0)
                                            {
                                                currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd > rightXPosStart) && centerText.Length == 0 && rightText.Length > 0 && leftText.Length > 0)
                                            {
                                                currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                        }
                                        else
                                        {
                                            if ((centerXPosEnd < heightLimit - rightXPosStart + nonContMediaGap) && centerText.Length > 0 && rightText.Length > 0)
                                            {
                                                currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                            else if ((leftXPosEnd < heightLimit - rightXPosStart + nonContMediaGap) && centerText.Length == 0 && rightText.Length > 0 && leftText.Length > 0)
                                            {
                                                currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                                yPOSIncreased = true;
                                            }
                                        }
                                        break;
                                    #endregion
                                }
                            }
                        #endregion
                        }

                        if (strData[i].IndexOf(ctrlCharRowSeparator.ToString()) >= 0)
                        {
                            #region PreCalculation For curLineHeight & curHeightRatio
                            // Same height rule as the upright item pass: a fresh row replaces the
                            // values, and later items keep the larger height and ratio, with the
                            // thickness allowance added.
                            string[] itemArr = strData[i].Split(ctrlCharRowSeparator);

                            for (int inIdx = 0; inIdx < itemArr.Length - 1; inIdx++)
                            {

                                string[] dataArr = itemArr[inIdx].Split(ctrlCharColSeparator);
                                string data = dataArr[0];
                                int scaleX = Convert.ToInt32(dataArr[1]);
                                int scaleY = Convert.ToInt32(dataArr[2]);
                                int charHgt = Convert.ToInt32(dataArr[9]);
                                int charWid = Convert.ToInt32(dataArr[9]);
                                int thickValue = Convert.ToInt32(dataArr[10]);

                                if (thickValue > 0)
                                {
                                    charHgt = charHgt + ((thickValue * thinknessFactor) + 5);
                                }
                                if (yPOSIncreased)
                                {
                                    yPOSIncreased = false;
                                    curLineHeight = charHgt;
                                    curHeightRatio = scaleY;
                                }
                                else
                                {
                                    if (curLineHeight < charHgt)
                                        curLineHeight = charHgt;
                                    if (curHeightRatio < scaleY)
                                        curHeightRatio = scaleY;
                                }
                            }
                            #endregion

                            // Hands the mode and the row height to PrintOnRotate before anything
                            // on the row is drawn.
                            PrintOnRotate(mode, curLineHeight * curHeightRatio);

                            #region Print Actual Data
                            itemArr = strData[i].Split(ctrlCharRowSeparator);

                            for (int inIdx = 0; inIdx < itemArr.Length - 1; inIdx++)
                            {
                                string[] dataArr = itemArr[inIdx].Split(ctrlCharColSeparator);
                                string data = dataArr[0];
                                int scaleX = Convert.ToInt32(dataArr[1]);
                                int inHeight = Convert.ToInt32(dataArr[3]);
                                int scaleY = Convert.ToInt32(dataArr[2]);

                                int charHeight = Convert.ToInt32(dataArr[9]);
                                int charWidth = Convert.ToInt32(dataArr[8]);
                                int relTyOffset = Convert.ToInt32(dataArr[4]);

                                // The offset step runs along currentXPos. Under Left90, a first
                                // item with text nets +offset and a later item with text one row
                                // plus the offset. Right90 is the same with the signs reversed,
                                // and other rotation strings apply no offset.
                                if (relTyOffset > 0)
                                {
                                    if (rotationMode == "Left90")
                                    {
                                        if (data.Length > 0)
                                            currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                        if (inIdx == 0)
                                            currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                        currentXPos = currentXPos + relTyOffset;
                                    }
                                    if (rotationMode == "Right90")
                                    {
                                        if (data.Length > 0)
                                            currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                        if (inIdx == 0)
                                            currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                        currentXPos = currentXPos - relTyOffset;
                                    }
                                }

                                // Items with a positive field 3 or offset are placed from their
                                // own width. For example, "AB" at scale 1 with 12-dot characters
                                // gives wid 24, a right start of 576 - 24 = 552, and a yPos of 576
                                // - 552 + 24 = 48.
                                if (relTyOffset > 0 || inHeight > 0)
                                {
                                    int wid = data.Length * charWidth * scaleX;
                                    switch (align)
                                    {
                                        #region Left

                                        case AlignLeft:

                                            // Left placement in page mode changes tempPgXPos
                                            // again, as it does in the width pass.
                                            leftXPosStart = tempPgXPos;
                                            if (mode.ToUpper() == "PAGE")
                                            {
                                                if (rotationMode == "Right90")
                                                {
                                                    tempPgXPos = pgYPos;
                                                }
                                                else
                                                    tempPgXPos = 0;
                                            }
                                            break;
                                        #endregion

                                        #region Center

                                        case AlignCenter:
                                            centerXPosStart = maxXLimit / 2 - wid / 2;
                                            if (centerXPosStart < tempPgXPos)
                                                centerXPosStart = tempPgXPos;
                                            break;

                                        #endregion

                                        #region Right

                                        case AlignRight:
                                            rightXPosStart = maxXLimit - wid;
                                            if (rightXPosStart < tempPgXPos)
                                                rightXPosStart = tempPgXPos;
                                            break;

                                        #endregion
                                    }

                                    switch (align)
                                    {
                                        #region Left

                                        case AlignLeft:

                                            // Left blocks use the far-end form under Left90 and
                                            // the start itself for any other rotation.
                                            yPos = tempLength - leftXPosStart;
                                            if (rotationMode != "Left90")
                                                yPos = leftXPosStart;
                                            break;
                                        #endregion

                                        #region Center

                                        case AlignCenter:
                                            yPos = tempLength - centerXPosStart;
                                            yPos = yPos + nonContMediaGap;
                                            if (yPos > tempLength)
                                                yPos = tempLength;

                                            // The Rotate90 center case drops the gap and the clamp
                                            // just worked out, so it is just the start.
                                            if (rotationMode != "Left90")
                                                yPos = centerXPosStart;
                                            break;
                                        #endregion

                                        #region Right

                                        // Right blocks keep the far-end form and the gap for every
                                        // rotation, unlike left and center.
                                        case AlignRight:

                                            yPos = tempLength - rightXPosStart;
                                            yPos = yPos + nonContMediaGap;
                                            if (yPos > heightLimit)
                                                yPos = tempLength;

                                            break;
                                        #endregion
                                    }
                                    // Leaves the next row marked fresh, which matters when this is
                                    // the last line of the call.
                                    yPOSIncreased = true;
                                }

                                // Underline is off only for "FALSE" in any letter case.
                                string isUnderLineString = dataArr[5];
                                bool isUnderLine = true;

                                if (isUnderLineString.ToUpper() == "FALSE")
                                    isUnderLine = false;

                                int thickNessVal = Convert.ToInt32(dataArr[10]);
                                string isInverse = dataArr[6];
                                int rotationVal2 = Convert.ToInt32(dataArr[7]);

                                FormDataCenterJustify(data, scaleX, scaleY, charHeight, isInverse, rotationVal2, charWidth, isUnderLine, thickNessVal);

                                // Ends are yPos values here, on the same axis that the first-line
                                // checks compare.
                                switch (align)
                                {
                                    case AlignLeft:
                                        leftXPosEnd = yPos;
                                        break;
                                    case AlignCenter:
                                        centerXPosEnd = yPos;
                                        break;
                                }
                            }

                            // Between rows, currentXPos steps by this row's height, forward under
                            // "Left90" and back for any other rotation. The height and ratio then
                            // reset to lineHeight and curVertScale. The last row keeps its state
                            // for the next call.
                            if (i != formedLineCount)
                            {
                                if (rotationMode == "Left90")
                                {
                                    currentXPos = currentXPos + (curLineHeight * curHeightRatio);
                                }
                                else
                                {
                                    currentXPos = currentXPos - (curLineHeight * curHeightRatio);
                                }

                                yPOSIncreased = true;
                                curLineHeight = lineHeight;
                                curHeightRatio = curVertScale;
                            }
                            #endregion
                        }

                    }
                }
            }
            catch (Exception m)
            {
                throw m;
            }

        }

        #endregion
    }
}
