/*
 * Runs BarcodeCustomReportItem the way the report processor does, against the stub object model,
 * and decodes the PNG it produces with the library's own readers. One test sets every style
 * through custom properties and checks the image's size, metadata and symbol. The other places a
 * licence file beside the assembly before the type initialiser runs. It then checks that the
 * default symbol still comes out, with the red pixels the test expects of an unlicensed item.
 */
using System.Drawing;
using Image = Microsoft.ReportingServices.OnDemandReportRendering.Image;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.ReportingServices.OnDemandReportRendering;
using Valrozo.Barcodes.Reading;
using Valrozo.Barcodes.ReportingServices;
using Xunit;

public class ReportItemTests
{
    // The host's part: definition, then one instance, as the report processor calls them.
    internal static ImageInstance Run(CustomReportItem cri)
    {
        // The item is disposed before the instance is read, and the cast to Image assumes the
        // definition step created an Image.
        using (var item = new BarcodeCustomReportItem())
        {
            item.GenerateReportItemDefinition(cri);
            item.EvaluateReportItemInstance(cri);
        }
        return ((Image)cri.GeneratedReportItem).ImageInstance;
    }

    internal static int RedPixels(Bitmap bmp)
    {
        int n = 0;
        for (int y = 0; y < bmp.Height; y++)
            for (int x = 0; x < bmp.Width; x++)
            {
                Color c = bmp.GetPixel(x, y);
                if (c.R > 200 && c.G < 80 && c.B < 80) n++;
            }
        return n;
    }

    [Fact]
    public void CustomPropertiesBecomeTheInstanceImage()
    {
        var props = new CustomPropertyCollection();
        props.Add(new CustomProperty("BarcodeSchema.Code", "=Fields!Ean.Value", "590123412345"));
        props.Add(new CustomProperty("BarcodeSchema.BarcodeType", "EAN13"));
        props.Add(new CustomProperty("BarcodeStyle.GraphicsUnit", "Inch"));
        props.Add(new CustomProperty("BarcodeStyle.Dimension", "0.013, 0.013"));
        props.Add(new CustomProperty("BarcodeStyle.BarHeight", "0.6"));
        props.Add(new CustomProperty("BarcodeStyle.Margins", "0.1, 0.1, 0.05, 0.05"));
        props.Add(new CustomProperty("BarcodeStyle.ImageFitMode", "BestFit"));
        props.Add(new CustomProperty("BarcodeStyle.Resolution", "300, 300"));
        // 2 by 1 inches at 300 dpi gives the 600 by 300 pixels checked below. The EAN-13 reader
        // must decode the code's instance value, not its expression.
        var cri = new CustomReportItem("Barcode1", new ReportSize(2), new ReportSize(1), props, "the EAN");

        ImageInstance image = Run(cri);

        // These four bytes open every PNG file.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, image.ImageData.Take(4));
        Assert.Equal("image/png", image.MIMEType);
        Assert.Equal("Barcode1", image.Bookmark);
        Assert.Equal("the EAN", image.ToolTip);
        using (var bmp = new Bitmap(new MemoryStream(image.ImageData)))
        {
            Assert.Equal(new Size(600, 300), bmp.Size);
            Assert.True(RedPixels(bmp) > 0);
            using (var reader = new EAN13BarcodeReader(bmp))
                Assert.Equal("590123412345", Assert.Single(reader.Read()).Code);
        }
    }

    [Fact]
    public void LicenceLookupAtTypeInitialisationLeavesTheItemUnlicensed()
    {
        File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(BarcodeCustomReportItem).Assembly.Location), "Valrozo.Barcodes.ReportingServices.lic"), "<License/>");
        // RunClassConstructor runs the type initialiser only if it has not run yet, so the file
        // must be written before anything touches the type.
        RuntimeHelpers.RunClassConstructor(typeof(BarcodeCustomReportItem).TypeHandle);

        // With no custom properties and no tooltip, the item draws its defaults: Code128 with
        // 12345678.
        ImageInstance image = Run(new CustomReportItem("Plain", new ReportSize(2), new ReportSize(1), null, null));

        using (var bmp = new Bitmap(new MemoryStream(image.ImageData)))
        {
            Assert.True(RedPixels(bmp) > 0);
            using (var reader = new Code128BarcodeReader(bmp))
                Assert.Equal("12345678", Assert.Single(reader.Read()).Code);
        }
    }
}
