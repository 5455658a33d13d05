/*
 * Each barcode model is drawn to a bitmap through BarcodeImage and decoded again by a reader of
 * the expected type, so the tests check that rendering keeps the data. Two further checks work on
 * pixels directly: one counts the bars of an EAN-2 add-on along a single row, and one compares the
 * widths of the same Postnet code drawn at two resolutions.
 */
using System.Drawing;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Reading;
using Valrozo.Barcodes.Writing.WindowsForms;
using Xunit;

public class SymbologyTests
{
    /// <summary>
    /// Exactly one code must be found in the copied canvas, or Assert.Single fails; the text of
    /// that code is returned for comparison.
    /// </summary>
    private static string DrawAndRead(BarcodeObject barcode, BarcodeTypeEnum readAs)
    {
        using (var image = new BarcodeImage(barcode))
        using (IBarcodeReader reader = BarcodeReaderFactory.Instance.CreateBarcodeReader(readAs, new Bitmap(image.Canvas)))
            return Assert.Single(reader.Read()).Code;
    }

    [Fact]
    public void EditionSymbologiesRenderWhatTheyHold()
    {
        var oneCode = new OneCodeBarcode("0123456709498765432101234567891");
        oneCode.BarcodeStyle.Dimension = new Dimension(0.5f, 0.5f);
        oneCode.BarcodeStyle.BarHeight = 4f;
        Assert.Equal("0123456709498765432101234567891", DrawAndRead(oneCode, BarcodeTypeEnum.IntelligentMail));
        Assert.Equal("0109501101530003", DrawAndRead(new EAN128Barcode("(01)09501101530003"), BarcodeTypeEnum.Code128));
        // The reader gets the AI 00 prefix, the 17 given digits and a GS1 check digit. With
        // weights 3 and 1 applied from the right, the digits sum to 78, so the check digit is 2.
        Assert.Equal("00003761042500212342", DrawAndRead(new SSCC18Barcode("00376104250021234"), BarcodeTypeEnum.Code128));
        Assert.Equal("9638507", DrawAndRead(new EAN8Barcode("9638507"), BarcodeTypeEnum.EAN8));

        var ean13 = new EAN13Barcode("590123412345", "12");
        Assert.Equal("590123412345", DrawAndRead(ean13, BarcodeTypeEnum.EAN13));
        Assert.Equal("12", ean13.SecondaryCode);
        using (var image = new BarcodeImage(ean13.Supplement))
        {
            // EAN-2 add-on: start guard (2 bars), two digits (2 bars each) and their separator (1 bar).
            Bitmap bmp = image.Canvas;
            int bars = 0;
            // A bar is counted where a dark pixel on the middle row follows a light one, so each
            // bar counts once whatever its width.
            for (int x = 1; x < bmp.Width; x++)
                if (bmp.GetPixel(x, bmp.Height / 2).GetBrightness() < 0.5f && bmp.GetPixel(x - 1, bmp.Height / 2).GetBrightness() >= 0.5f)
                    bars++;
            Assert.Equal(7, bars);
        }
    }

    [Fact]
    public void PostnetBarsScaleWithTheResolution()
    {
        // The postal renderer spaces its bars in modules, so 300 dpi draws twice the pixels of 150 dpi.
        int[] widths = new int[2];
        for (int i = 0; i < 2; i++)
        {
            var postnet = new BarcodeObject("12345", BarcodeTypeEnum.Postnet);
            postnet.BarcodeStyle.Resolution = new Resolution(150 * (i + 1), 150 * (i + 1));
            using (var image = new BarcodeImage(postnet))
                widths[i] = image.Canvas.Width;
        }
        // The ratio may lie up to 5% either side of an exact doubling.
        Assert.InRange(widths[1] / (double)widths[0], 1.9, 2.1);
    }
}
