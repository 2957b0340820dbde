namespace BarCodeDetails
{
    /// <summary>
    /// defines contract for Barcode objects to implement.
    /// </summary>
    public interface IBarCodeItem
    {
        /// <summary>
        /// Implementations may cache this result, so call it before the other getters.
        /// </summary>
        int getNarrowWidth();
        int getActualBarCodeWidth();
        int getActualBarCodeHeight();
        object getOffset();
    }


}
