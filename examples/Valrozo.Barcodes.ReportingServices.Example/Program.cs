// Plays the report processor for the barcode report item: hands it a definition with custom
// properties (the code as an expression with its value for this instance), lets it evaluate the
// instance and saves the image it returns as barcode.png in the folder given.
using System;
using System.IO;
using Microsoft.ReportingServices.OnDemandReportRendering;
using Valrozo.Barcodes.ReportingServices;

internal static class Program
{
    private static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : ".";
        Directory.CreateDirectory(folder);

        var properties = new CustomPropertyCollection();
        properties.Add(new CustomProperty("BarcodeSchema.Code", "=Fields!Ean.Value", "590123412345"));
        properties.Add(new CustomProperty("BarcodeSchema.BarcodeType", "EAN13"));
        // The item sizes the image in inches, so the style is given in inches too.
        properties.Add(new CustomProperty("BarcodeStyle.GraphicsUnit", "Inch"));
        properties.Add(new CustomProperty("BarcodeStyle.Dimension", "0.013, 0.013"));
        properties.Add(new CustomProperty("BarcodeStyle.BarHeight", "0.6"));
        properties.Add(new CustomProperty("BarcodeStyle.Margins", "0.1, 0.1, 0.05, 0.05"));
        properties.Add(new CustomProperty("BarcodeStyle.ImageFitMode", "BestFit"));
        properties.Add(new CustomProperty("BarcodeStyle.Resolution", "300, 300"));
        var cri = new CustomReportItem("ProductBarcode", new ReportSize(2), new ReportSize(1), properties, "EAN-13 of the product");

        using (var item = new BarcodeCustomReportItem())
        {
            item.GenerateReportItemDefinition(cri);
            item.EvaluateReportItemInstance(cri);
        }

        ImageInstance image = ((Image)cri.GeneratedReportItem).ImageInstance;
        string file = Path.Combine(folder, "barcode.png");
        File.WriteAllBytes(file, image.ImageData);
        Console.WriteLine("{0}: {1} bytes, {2}, bookmark {3}, tooltip \"{4}\"", file, image.ImageData.Length, image.MIMEType, image.Bookmark, image.ToolTip);
    }
}
