/*
 * Works out module width and printed size of a Code 128 symbol from a requested width, data and
 * height. getNarrowWidth counts symbol characters into dataLength by one of three paths. Empty
 * data counts as zero. Data starting with '>' has a two-character prefix whose second character
 * picks the paired-digit count or the general count. Other data counts characters found in the B
 * set. The width and height calls read the narrowWidth and dataLength it leaves, so they must
 * follow it.
 */
using System;

namespace BarCodeDetails
{
    class BarCode128:IBarCodeItem
    {
        private string data;
        private int dataLength;
        private int barCodeWidth;
        private int narrowWidth;
        private int width;
        /// <summary>
        /// Digits plus three marker characters accepted by the paired-digit count.
        /// </summary>
        private string validSymbolsForAandC = "0123456789><=";
        /// <summary>
        /// Set for the general count; its last character '~' appears once, and reaching it
        /// unmatched is what marks a character as missing.
        /// </summary>
        private string validSymoblsForB =  "!\"#$%&'()*+,-./0123456789:;,=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ []\\_abcdefghijklmnopqrstuvwxyz{}|~";

        private int height;

        public BarCode128(int width, string data,int height)
        {
            this.width = width;
            this.data = data;
            this.height = height;
        }

        public int getNarrowWidth()
        {
            // Empty data gives dataLength 0, so the width is divided by 35 alone.
            if (data.Length == 0)
                dataLength = 0;
            else if (data[0].Equals('>'))
                computeDataLengthWithGreaterThan();
            else
                computeDataLenghForBWithoutGreaterThan();
         
            // 35 fixed modules plus 11 per counted character. Example: width 300 and dataLength 5
            // give 300 / 90 = 3.
            narrowWidth = width / (35 + (11 * dataLength));
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        private void computeDataLenghForBWithoutGreaterThan()
        {
            // Counts data characters present in the B set, in the same way as the base class
            // count.
            dataLength = data.Length;
            for (int i = 0; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= validSymoblsForB.Length - 1; j++)
                {
                    char currentValidSymbol = validSymoblsForB[j];
                    if (currentChar == currentValidSymbol)
                        break;
                    if (validSymoblsForB[j] == validSymoblsForB[validSymoblsForB.Length - 1])
                        dataLength--;
                }
            }
        }

        private void computeDataLengthWithGreaterThan()
        {
            // The two prefix characters are not counted. data[1] is read, so a lone '>' throws
            // IndexOutOfRangeException.
            dataLength = data.Length - 2;
            char ninechar = '9';
            char semicolonchar = ';';
            // '9' or ';' after '>' selects the count that halves the result.
            if (data[1] == ninechar || data[1] == semicolonchar)
                computeLengthForSubsetAorC();
            else
                computeLengthForSubsetB();
        }

        private void computeLengthForSubsetB()
        {
            for (int i = 2; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= validSymoblsForB.Length - 1; j++)
                {
                    char currentValidSymbol = validSymoblsForB[j];
                    if (currentChar == currentValidSymbol)
                        break;
                    if (validSymoblsForB[j] == validSymoblsForB[validSymoblsForB.Length - 1])
                        dataLength--;
                }
            }
        }

        private void computeLengthForSubsetAorC()
        {
            // An invalid character subtracts 1 at an even index or at the end, and 3 at an odd
            // inner index. A valid final character halves the running count with integer division.
            // Example: ">;1234" starts at 4 and ends at 2; ">;12a4" drops to 3 at 'a' and ends at
            // 1.
            for (int i = 2; i <= data.Length - 1; i++)
            {
                char currentChar = data[i];
                for (int j = 0; j <= validSymbolsForAandC.Length - 1; j++)
                {
                    char currentValidSymbol = validSymbolsForAandC[j];
                    if (data[i] == validSymbolsForAandC[j])
                    {
                        if (i == data.Length - 1)
                            dataLength = dataLength / 2;
                        break;
                    }


                    if (validSymbolsForAandC[j] == validSymbolsForAandC[validSymbolsForAandC.Length - 1])
                    {
                        if (i % 2 == 0 || i == data.Length - 1)
                        {
                            dataLength--;
                        }
                        else
                            dataLength -= 3;
                    }
                }
            }           
        }

        public int getActualBarCodeWidth()
        {
            // Uses the dataLength and narrowWidth from the last getNarrowWidth call; with the
            // earlier example it gives 3 * 90 = 270.
            barCodeWidth = narrowWidth * (35 + (11 * dataLength));
            return barCodeWidth;
        }

        public int getActualBarCodeHeight()
        {
            // Adds to the stored height without changing it, like the other linear codes.
            return height + ( narrowWidth * 8) + 5;
        }

       
    }
}
