/*
 * Works out barcode dimensions from a requested width and height. getNarrowWidth derives the
 * narrow width and stores it in narrowWidth, which the width, height and offset methods then read,
 * so it must be called first; before that call narrowWidth is 0. The two Y/N methods report the
 * interpretation-line flags as strings.
 */
using System;

namespace BarCodeDetails
{
    internal class UPCE : IBarCodeItem
    {
        string data;
        int dataLength;
        int barCodeWidth;
        int narrowWidth;
        int width;
        int height;
        bool interpretationLineOn;
        bool interpretationLineAbove;
        int xOffset;
        int yOffset;
        private String validSymbols = "1234567890";
        public UPCE(int width, String data, int height, bool interpretationLineOn, bool interpretationLineAbove)
        {
            this.width = width;
            this.data = data;
            this.height = height;
            this.interpretationLineOn = interpretationLineOn;
            this.interpretationLineAbove = interpretationLineAbove;
        }
        
        /// <summary>
        /// Integer division by 58, then clamped to 1..10: width 300 gives 5, width 40 gives 1,
        /// width 1000 gives 10.
        /// </summary>
        public int getNarrowWidth()
        {
            narrowWidth = width / 58;
            if (narrowWidth < 1)
                narrowWidth = 1;
            if (narrowWidth > 10)
                narrowWidth = 10;
            return narrowWidth;
        }

        public int getActualBarCodeWidth()
        {
            // The result can exceed the requested width only when that width was below 58 and got
            // clamped up; width 300 yields 290.
            barCodeWidth = narrowWidth * 58;
            return barCodeWidth;
        }

        public int getActualBarCodeHeight()
        {
            // Adds to the stored height without changing it. For narrowWidth 2 it adds 21.
            if (narrowWidth <= 2)
                return height + (8 * narrowWidth + 5);
            else if (narrowWidth > 2 && narrowWidth < 6)
                return height + 29;
            else if (narrowWidth >= 6 && narrowWidth < 9)
                return height + 53;
            else return height + 77;
        }

        public String isInterpretationLineOn()
        {
            if (interpretationLineOn)
                return "Y";
            else return "N";
        }
        public String isInterpretationLineAbove()
        {
            if (interpretationLineAbove)
                return "Y";
            else return "N";
        }
        public object getOffset()
        {
            // With the line on, x shifts by the 8 * narrowWidth + 5 term; narrowWidth 2 gives x
            // 21.
            if (interpretationLineOn)
            {
                xOffset = (8 * narrowWidth) + 5;
                yOffset = 0;
                return new Offset(xOffset, yOffset);
            }
            else
            {
                xOffset = 0;
                yOffset = 0;
                return new Offset(xOffset, yOffset);

            }

        }
    }
}
