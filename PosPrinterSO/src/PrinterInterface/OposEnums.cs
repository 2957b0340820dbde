namespace PrinterInterface
{
    /// <summary>
    /// OPOS values that the service object shares with its callers.
    /// </summary>
    public class OposEnums
    {
        /// <summary>
        /// Text alignment; the values match DoAlignment's and the AlignLeft, AlignCenter and
        /// AlignRight constants.
        /// </summary>
        public enum Alignment
        {
            Left = 1,
            Center = 2,
            Right = 3
        }
    }
}
