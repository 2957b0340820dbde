/*
 * Sizing contract the factory returns; most implementations compute narrowWidth in getNarrowWidth
 * and read it in the other two.
 */
namespace BarCodeDetails
{
    public interface IBarCodeItem
    {
        int getNarrowWidth();
        int getActualBarCodeWidth();
        int getActualBarCodeHeight();
    }
}
