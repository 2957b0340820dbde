/*
 * Fallback the factory returns for unmapped symbologies: a fixed narrow width of 2 and -1 for both
 * printed sizes.
 */
namespace BarCodeDetails
{
    class DefaultBarCode : IBarCodeItem
    {
        public DefaultBarCode()
        {

        }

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
    }
}
