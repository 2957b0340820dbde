/*
 * Placeholder for symbologies without a case: narrow width 2, width and height -1, and an offset
 * that is a boxed int 0 rather than an Offset.
 */
using System;

namespace BarCodeDetails
{
    /// <summary>
    /// Represents a default, invalid barcode 
    /// </summary>
    class DefaultBarCode : IBarCodeItem
    {
        public int getNarrowWidth()
        {
            return 2;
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
            return 0;
        }
    }
}
