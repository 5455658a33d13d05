/*
 * Main draws a 120×80 card with a red strip over x 0–40, a lime strip over 40–80, white beyond,
 * and a blue circle over x 70–110 and y 20–60. It saves the card and wraps it once as the
 * RasterImage source. Run gives each filter a new blank image of the source's size as destination,
 * so the shared source stays as drawn for every filter, then prints one sample colour and saves
 * the result.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Valrozo.Imaging;
using Valrozo.Imaging.Processing;

namespace Valrozo.Barcodes_Demo.Example
{
    /// <summary>
    /// Draws a small test card, runs the demo's photo filters on it and saves each result as PNG in
    /// the folder given as the first argument (default: the current folder).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            Directory.CreateDirectory(folder);

            Bitmap card = new Bitmap(120, 80);
            using (Graphics g = Graphics.FromImage(card))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Red, 0, 0, 40, 80);
                g.FillRectangle(Brushes.Lime, 40, 0, 40, 80);
                g.FillEllipse(Brushes.Blue, 70, 20, 40, 40);
            }
            Save(card, folder, "card.png");

            using (RasterImage source = new RasterImage(card))
            {
                Run(new LomoFilter(), source, folder, "lomo.png");
                Run(new VintageFilter(), source, folder, "vintage.png");
                Run(new RemoveRedFilter(), source, folder, "nored.png");
                Run(new Rec601GrayFilter(), source, folder, "gray.png");
                Run(new SharpenKernel(), source, folder, "sharpen.png");
            }
        }

        private static void Run(RasterImageFilter filter, RasterImage source, string folder, string name)
        {
            RasterImage result = filter.Apply(new RasterImage(source.Width, source.Height), source);
            // The index is half of PixelsLength plus half a row; with one entry per pixel in row
            // order, 120×80 gives 4800 + 60 = 4860, which is row 40, column 60, inside the lime
            // strip.
            Color centre = Color.FromArgb(result.GetPixel(result.PixelsLength / 2 + result.Width / 2));
            Console.Write("{0} centre ({1},{2},{3}) ", filter.GetType().Name, centre.R, centre.G, centre.B);
            Save(result._Bitmap, folder, name);
        }

        private static void Save(Bitmap bmp, string folder, string name)
        {
            string path = Path.Combine(folder, name);
            bmp.Save(path, ImageFormat.Png);
            Console.WriteLine("{0}: {1}x{2}", path, bmp.Width, bmp.Height);
        }
    }
}
