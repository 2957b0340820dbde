/*
 * Holds width, data and height for a MaxiCode symbol but computes no size from them. Each size
 * method returns -1, and the offset is always (0, 0).
 */
using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents MAXICODE barcode
    /// </summary>
    class MAXICODE : IBarCodeItem
    {
        private int width;
        private String data;
        private int height;

        public MAXICODE(int width, String data, int height)
        {
            this.width = width;
            this.data = data;
            this.height = height;
        }

        public int getNarrowWidth()
        {
            // -1 marks a size that this class does not compute.
            return -1;
        }

        public int getActualBarCodeWidth()
        {
            return -1;
        }

        public int getActualBarCodeHeight()
        {
            return -1;
        }

        public Object getOffset()
        {
            return new Offset(0, 0);
        }
    }
}
