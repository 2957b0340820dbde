/*
 * Stores width, data and height but returns -1 from all three sizing methods without reading them,
 * the same sentinel DefaultBarCode uses for sizes.
 */
namespace BarCodeDetails
{
    class MAXICODE:IBarCodeItem
    {
        private int width;
        private string data;
        private int height;

        public MAXICODE(int width, string data, int height)
        {
            this.width = width;
            this.data = data;
            this.height = height;
        }
        public int getNarrowWidth()
        {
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
    }
}
