/*
 * Works out module width and printed height for linear codes whose size depends on how many data
 * characters appear in a symbol set. A subclass sets data, validSymbols, width and height and
 * supplies computeNarrowWidth. getNarrowWidth counts the usable characters into dataLength, asks
 * the subclass for a raw width and clamps it to 1..10; the height and subclass width calls read
 * the stored narrowWidth, so they must come after it.
 */
namespace BarCodeDetails
{
    abstract class ACharDependentBarCode
    {
        public string data;
        public string validSymbols;
        public int dataLength;
        public int barCodeWidth;
        public int narrowWidth;
        public int width;
        public int height;
     

        /// <summary>
        /// Called by getNarrowWidth once dataLength is set; returns the unclamped width.
        /// </summary>
        public abstract int computeNarrowWidth();
        


        public int getNarrowWidth()
        {
            dataLength = data.Length;
            for (int i = 0; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= validSymbols.Length - 1; j++)
                {
                    char currentValidSymbol = validSymbols[j];
                    if (currentChar == currentValidSymbol)
                        break;
                    // Reached at the last symbol only when nothing matched, so each missing
                    // character is subtracted once. Example: with the Code 39 set, "AB!" starts at
                    // 3 and ends at 2.
                    if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataLength--;
                }
            }
            narrowWidth = computeNarrowWidth();

            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        public int getActualBarCodeHeight()
        {
            // Adds to the stored height without changing it. Example: height 50, narrow 2 gives
            // 71 on every call.
            return height + (8 * narrowWidth) + 5;
        }





    }
}
