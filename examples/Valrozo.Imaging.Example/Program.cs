/*
 * Main draws a 160×100 card with red, lime and blue strips 40 pixels wide, white on the right, and
 * a black circle over x 100–150 and y 30–80. It saves the card and wraps it as a RasterImage. Each
 * of the two effects gets a new blank image of the card's size as destination, so the source stays
 * unchanged; Rotate and Flip work on the plain Bitmap instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Valrozo.Imaging;
using Valrozo.Imaging.Processing;

namespace Valrozo.Imaging.Example
{
    /// <summary>
    /// Draws a small test card, runs a few filters and transforms on it and saves each result as PNG
    /// in the folder given as the first argument (default: the current folder).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : ".";
            Directory.CreateDirectory(folder);

            Bitmap card = new Bitmap(160, 100);
            // Setting 96 DPI explicitly fixes the resolution that the card and its saved PNG
            // carry.
            card.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(card))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Red, 0, 0, 40, 100);
                g.FillRectangle(Brushes.Lime, 40, 0, 40, 100);
                g.FillRectangle(Brushes.Blue, 80, 0, 40, 100);
                g.FillEllipse(Brushes.Black, 100, 30, 50, 50);
            }
            Save(card, folder, "card.png");

            using (RasterImage source = new RasterImage(card))
            {
                RasterImage sepia = new GradientMapEffect(Gradient.GradientBlackSepia).Apply(new RasterImage(card.Width, card.Height), source);
                Save(sepia._Bitmap, folder, "sepia.png");
                // Sigma is the standard deviation of the Gaussian, so 3 gives a stronger blur than
                // smaller values.
                RasterImage blurred = new GaussianBlurEffect { Sigma = 3 }.Apply(new RasterImage(card.Width, card.Height), source);
                Save(blurred._Bitmap, folder, "blur.png");
                Save(WriteableBitmapTransformationExtensions.Rotate(card, 90), folder, "rotated.png");
                Save(WriteableBitmapTransformationExtensions.Flip(card, FlipMode.Horizontal), folder, "flipped.png");
            }
        }

        private static void Save(Bitmap bmp, string folder, string name)
        {
            string path = Path.Combine(folder, name);
            bmp.Save(path, ImageFormat.Png);
            Console.WriteLine("{0}: {1}x{2}", path, bmp.Width, bmp.Height);
        }
    }
}
