// Stand-in for POS for .NET (Microsoft.PointOfService), which no package registry serves: only
// the types and members that this suite calls or overrides, written from those callers.
namespace Microsoft.PointOfService
{
    // UPOS bar code symbology numbers; other parts cast raw OPOS integers to this type.
    public enum BarCodeSymbology
    {
        Unknown = 0,
        Upca = 101, Upce = 102, EanJan8 = 103, EanJan13 = 104, TF = 105, Itf = 106,
        Codabar = 107, Code39 = 108, Code93 = 109, Code128 = 110, Upcas = 111, Upces = 112,
        Upcd1 = 113, Upcd2 = 114, Upcd3 = 115, Upcd4 = 116, Upcd5 = 117, Ean8S = 118,
        Ean13S = 119, Ean128 = 120, Ocra = 121, Ocrb = 122, Code128Parsed = 123,
        Rss14 = 131, RssExpanded = 132, Pdf417 = 201,
        MaxiCode = 202, Maxicode = MaxiCode,
        Other = 501
    }
}
