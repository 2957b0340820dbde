using BarCodeDetails;
using Microsoft.PointOfService;
using Xunit;

public class BarCodeTests
{
    [Fact]
    public void SizesFollowEachSymbologysRules()
    {
        // Code 39: 16 modules a character plus 31; the narrow bar is what fits the width.
        IBarCodeItem code39 = BarCodeFactory.createBarCode(BarCodeSymbology.Code39, 400, 50, "ABC1", 0, "", true, false);
        Assert.Equal(4, code39.getNarrowWidth());
        Assert.Equal(380, code39.getActualBarCodeWidth());
        Assert.Equal(50 + 8 * 4 + 5, code39.getActualBarCodeHeight());

        // A character Code 39 does not allow is left out of the count.
        IBarCodeItem invalid = BarCodeFactory.createBarCode(BarCodeSymbology.Code39, 400, 50, "AB*C", 0, "", false, false);
        Assert.Equal(5, invalid.getNarrowWidth());
        Assert.Equal(395, invalid.getActualBarCodeWidth());
        Assert.Equal(50, invalid.getActualBarCodeHeight());

        // EAN-13 is always 104 modules wide.
        IBarCodeItem ean = BarCodeFactory.createBarCode((BarCodeSymbology)104, 500, 40, "123456789012", 0, "", true, false);
        Assert.Equal(4, ean.getNarrowWidth());
        Assert.Equal(416, ean.getActualBarCodeWidth());
        Assert.Equal(40 + 29, ean.getActualBarCodeHeight());

        // A symbology with no rules gets the placeholder.
        IBarCodeItem other = BarCodeFactory.createBarCode(BarCodeSymbology.Ocra, 500, 40, "X", 0, "", false, false);
        Assert.Equal(-1, other.getActualBarCodeWidth());
    }
}
