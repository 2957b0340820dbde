namespace BarCodeDetails
{
    /// <summary>
    /// Represents the xaixs and y axis offsets.
    /// </summary>
    class Offset
    {
        /// <summary>
        /// The values are only set by the constructor and have no public accessors.
        /// </summary>
        private int xOffset;
        private int yOffset; 

        /// <summary>
        /// Constructor to set xOffset and yOffset.
        /// </summary>
        /// <param name="xOffset">the x axis offset</param>
        /// <param name="yOffset">the y axis offset</param>
        public Offset(int xOffset, int yOffset)
        {
            this.xOffset = xOffset;
            this.yOffset = yOffset;
        }
    }
}
