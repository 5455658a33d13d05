/*
 * Checks the demo's image filters, its PictureBox coordinate helpers and its embedded resources.
 * Filters get small one-colour images built by Solid, and their results are read back as RGB
 * triples by Rgb. Each Apply call takes a fresh destination image and the source image. The
 * PictureBox tests turn click positions into image coordinates under the default, centred and
 * zoomed size modes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Valrozo.Barcodes_Demo.Properties;
using Valrozo.Imaging;
using Valrozo.Imaging.Processing;
using Xunit;

namespace Valrozo.Barcodes_Demo.Tests
{
    public class DemoTests
    {
        /// <summary>
        /// Every pixel is filled with one colour, addressed by its linear index from 0 to
        /// PixelsLength.
        /// </summary>
        static RasterImage Solid(int w, int h, int r, int g, int b)
        {
            var img = new RasterImage(w, h);
            for (int i = 0; i < img.PixelsLength; i++) img.SetPixel(i, (byte)r, (byte)g, (byte)b);
            return img;
        }

        /// <summary>
        /// GetPixel gives a packed ARGB value. Only red, green and blue are kept, so alpha never
        /// takes part in a comparison.
        /// </summary>
        static int[] Rgb(RasterImage img, int i)
        {
            var c = Color.FromArgb(img.GetPixel(i));
            return new[] { (int)c.R, c.G, c.B };
        }

        // Per-pixel filters on a flat (200,100,50) image; Rec.601 weights sit on red, green, blue
        // in that order, and the Laplacian kernel keeps Factor 1 (a flat area gives 0).
        [Theory]
        [InlineData(typeof(RemoveRedFilter), 0, 100, 50)]
        [InlineData(typeof(Rec601GrayFilter), 124, 124, 124)]
        [InlineData(typeof(PosterizeFilter), 153, 51, 0)]
        [InlineData(typeof(LaplacianEdgeKernel), 0, 0, 0)]
        public void Filter_MapsKnownPixel(Type type, int r, int g, int b)
        {
            var filter = (RasterImageFilter)Activator.CreateInstance(type);
            var result = filter.Apply(new RasterImage(3, 2), Solid(3, 2, 200, 100, 50));
            // Index 5 is the last of the six pixels. Rec.601 gives 0.299·200 + 0.587·100 +
            // 0.114·50 = 124.2, stored as 124. The posterized values 153, 51 and 0 are the
            // multiples of 51 at or below 200, 100 and 50.
            Assert.Equal(new[] { r, g, b }, Rgb(result, 5));
        }

        [Fact] // Sharpen divides by its kernel sum (40): a flat image keeps its level, a step edge gains contrast
        public void Sharpen_KeepsFlatAreasAndRaisesEdgeContrast()
        {
            var flat = new SharpenKernel().Apply(new RasterImage(3, 3), Solid(3, 3, 100, 100, 100));
            Assert.Equal(new[] { 100, 100, 100 }, Rgb(flat, 4));
            var step = Solid(4, 1, 100, 100, 100);
            // Pixels 2 and 3 are raised to 150, which leaves a step between index 1 and index 2.
            // Sharpening must push index 1 below 100 and index 2 above 150.
            step.SetPixel(2, 150, 150, 150);
            step.SetPixel(3, 150, 150, 150);
            var sharp = new SharpenKernel().Apply(new RasterImage(4, 1), step);
            Assert.True(Rgb(sharp, 1)[0] < 100 && Rgb(sharp, 2)[0] > 150, Rgb(sharp, 1)[0] + ", " + Rgb(sharp, 2)[0]);
        }

        [Fact] // Weights that sum to 1 keep a grey level
        public void Rec601_KeepsGrey()
        {
            var result = new Rec601GrayFilter().Apply(new RasterImage(1, 1), Solid(1, 1, 100, 100, 100));
            Assert.Equal(new[] { 100, 100, 100 }, Rgb(result, 0));
        }

        [Fact] // The chained filters end in the vignette: corners darker than the centre
        public void LomoAndVintage_DarkenCorners()
        {
            var source = Solid(9, 9, 120, 100, 80);
            var lomo = new LomoFilter { NoiseIntensity = 0f };
            var destination = new RasterImage(9, 9);
            var lomoResult = lomo.Apply(destination, source);
            // LomoFilter hands back a new image instead of returning the destination passed in.
            Assert.NotSame(destination, lomoResult);
            var vintage = new VintageFilter { NoiseIntensity = 0f };
            var vintageResult = vintage.Apply(new RasterImage(9, 9), source);
            foreach (var img in new[] { lomoResult, vintageResult })
            {
                Assert.Equal(81, img.PixelsLength);
                // On a 9×9 image, index 40 is row 4, column 4, the middle pixel, and index 0 is
                // the top-left corner. Brightness is compared as the sum R+G+B.
                int centre = Rgb(img, 40)[0] + Rgb(img, 40)[1] + Rgb(img, 40)[2];
                int corner = Rgb(img, 0)[0] + Rgb(img, 0)[1] + Rgb(img, 0)[2];
                Assert.True(corner < centre, corner + " < " + centre);
            }
            // Neither filter alters the source image.
            Assert.Equal(new[] { 120, 100, 80 }, Rgb(source, 0));
        }

        [Fact] // The image is taken as drawn unscaled at (0,0)
        public void PictureBoxHelper_MapsClicksOnTheImage()
        {
            using (var pb = new PictureBox { Size = new Size(300, 200) })
            {
                // Without an image the bounds are empty.
                Assert.Equal(Rectangle.Empty, PictureBoxHelper.GetImageBounds(pb));
                pb.Image = new Bitmap(100, 50);
                Assert.Equal(new Rectangle(0, 0, 100, 50), PictureBoxHelper.GetImageBounds(pb));
                Assert.Equal(new Point(50, 25), PictureBoxHelper.GetImagePoint(pb, 50, 25));
                // A click to the right of the 100-wide image falls outside it and maps to
                // Point.Empty.
                Assert.Equal(Point.Empty, PictureBoxHelper.GetImagePoint(pb, 150, 25));
            }
        }

        [Fact] // A centred or zoomed image is found where the control draws it
        public void PictureBoxHelper_FollowsTheSizeMode()
        {
            using (var pb = new PictureBox { Size = new Size(300, 200), Image = new Bitmap(100, 50) })
            {
                pb.SizeMode = PictureBoxSizeMode.CenterImage;
                // Centred, the image starts at (300−100)/2 = 100 and (200−50)/2 = 75, so the click
                // (150,100) maps to (50,25).
                Assert.Equal(new Rectangle(100, 75, 100, 50), PictureBoxHelper.GetImageBounds(pb));
                Assert.Equal(new Point(50, 25), PictureBoxHelper.GetImagePoint(pb, 150, 100));
                pb.SizeMode = PictureBoxSizeMode.Zoom;
                // Zoom scales by the smaller of 300/100 and 200/50, which is 3, giving 300×150.
                // The image is centred vertically at (200−150)/2 = 25, so the click (150,100) maps
                // to (150/3, (100−25)/3) = (50,25).
                Assert.Equal(new Rectangle(0, 25, 300, 150), PictureBoxHelper.GetImageBounds(pb));
                Assert.Equal(new Point(50, 25), PictureBoxHelper.GetImagePoint(pb, 150, 100));
            }
        }

        [Fact] // The embedded placeholders load
        public void Resources_AreBitmaps()
        {
            Assert.IsType<Bitmap>(Resources.bar);
            Assert.IsType<Bitmap>(Resources.naso);
        }
    }
}
