namespace PosPrinterSO
{
    /// <summary>
    /// This Structure has all the property details of the Corresponding
    /// fontType
    /// </summary>
    public struct BarcodeInfo
    {
        /// <summary>
        /// Every barcode field is kept as text, including width and height.
        /// </summary>
        public string symbology;
        public string barcodeData;
        public string alignment;
        public string textPosition;
        public string width;
        public string height;
    }
    public struct BitmapInfo
    {
        /// <summary>
        /// Unlike barcode info, bitmap dimensions and alignment are held as integers.
        /// </summary>
        public int alignment;
        public int width;
        public int height;
        public string graphicData;
    }

    /// <summary>
    /// Defines the font types that contains the font information
    /// </summary>
    public struct FontTypeFace
    {
        public int index;

        public int fontSize;

        public int fontHeight;

        public int fontWidth;

        public int charGapWidth;

        /// <summary>
        /// Holds the full width a character takes on the line.
        /// </summary>
        public int totalCharWidth;

        public int lineHeight;

        public string fontNumber;
    }
};
