using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Valrozo.Barcodes;
using Valrozo.Barcodes.WindowsForms;

// Writes an EAN-13 barcode as PNG and as XML, then shows it in the WinForms control on a Form
// and saves what the control draws.
class Program
{
    static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : ".";
        Directory.CreateDirectory(folder);

        BarcodeObject barcode = new BarcodeObject("590123412345", BarcodeTypeEnum.EAN13);
        barcode.BarcodeStyle.Resolution = new Resolution(300, 300);
        using (BarcodeImage image = new BarcodeImage(barcode))
        {
            image.Save(Path.Combine(folder, "ean13.png"));
            Console.WriteLine("ean13.png: {0}x{1}, code {2}", image.Canvas.Width, image.Canvas.Height, barcode.Code);
        }
        barcode.Save(Path.Combine(folder, "ean13.xml"));
        Console.WriteLine("ean13.xml: " + barcode.GetXml().Length + " characters");

        using (Form form = new Form())
        {
            BarcodeWinControl control = new BarcodeWinControl();
            control.Code = "Hello128";
            control.BarcodeType = BarcodeType.Code128;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            using (Bitmap snapshot = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(snapshot, new Rectangle(Point.Empty, snapshot.Size));
                snapshot.Save(Path.Combine(folder, "control.png"));
            }
            Console.WriteLine("control.png: the WinForms control, {0}x{1}", control.Width, control.Height);
        }
    }
}
