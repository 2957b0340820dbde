/*
 * Sizes an RSS14 symbol from one magnification value. It counts the data characters found in
 * validSymbols. Data with 14 or more such characters gets magnification 0; other data gets width /
 * 96. That value becomes narrowWidth and sets the width to 96 * m and the height to 33 * m.
 */
using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a  RSS14 barcode
    /// </summary>
    class RSS14 : IBarCodeItem
    {
        private int width;
        private String data;
        private int magnification;
        private int height;
        private int narrowWidth;
        private int dataLength;
        private String validSymbols = "0123456789!@#$%&*()_+-=\\[];',./<>?:\"{}|abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ `";

        public RSS14(int width, String data)
        {
            this.width = width;
            this.data = data;
        }

        private int getMagnification()
        {
            // Example: width 200 with 12 counted characters gives 2. A width under 96 gives 0,
            // since there is no lower clamp.
            if (dataLength >= 14)
                magnification = 0;

            else
                magnification = width / 96;

            return magnification;
        }

        public int getNarrowWidth()
        {
            checkValidChar();
            getMagnification();
            narrowWidth = magnification;

            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            // Overwrites the stored width. Since 96 * m / 96 is m again, a later getNarrowWidth
            // gives the same result.
            width = 96 * narrowWidth;
            return width;
        }

        public int getActualBarCodeHeight()
        {
            height = 33 * magnification;
            return height;
        }

        private void checkValidChar()
        {
            dataLength = data.Length;

            for (int i = 0; i < data.Length; i++)
            {
                char dataChar = data[i];

                for (int j = 0; j < validSymbols.Length; j++)
                {
                    char validChar = validSymbols[j];

                    // A character is dropped from dataLength only when the scan reaches the last
                    // symbol without finding a match.
                    if (dataChar == validChar)
                    {
                        break;
                    }

                    else if (validSymbols[j] == validSymbols[validSymbols.Length - 1])
                        dataLength = dataLength - 1;
                }

            }

            
        }

        public Object getOffset()
        {
            return new Offset(0, 0);
        }
    }
}
