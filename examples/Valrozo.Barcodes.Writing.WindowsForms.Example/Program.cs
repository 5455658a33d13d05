// Draws the WinForms edition's symbologies (OneCode, EAN-128, SSCC-18, EAN-13 with its EAN-2 add-on)
// and saves each as a PNG in the folder given.
using System;
using System.Drawing.Imaging;
using System.IO;
using Valrozo.Barcodes;
using Valrozo.Barcodes.Writing.WindowsForms;

internal static class Program
{
    private static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : ".";
        Directory.CreateDirectory(folder);
        var ean13 = new EAN13Barcode("590123412345", "12");
        Save(folder, "onecode", new OneCodeBarcode("0123456709498765432101234567891"));
        Save(folder, "ean128", new EAN128Barcode("(01)09501101530003"));
        Save(folder, "sscc18", new SSCC18Barcode("00376104250021234"));
        Save(folder, "ean13", ean13);
        Save(folder, "ean13-addon", ean13.Supplement);
    }

    private static void Save(string folder, string name, BarcodeObject barcode)
    {
        string file = Path.Combine(folder, name + ".png");
        using (var image = new BarcodeImage(barcode))
            image.Save(file, ImageFormat.Png);
        Console.WriteLine("{0}: {1} \"{2}\"", file, barcode.BarcodeType, barcode.Code);
    }
}
