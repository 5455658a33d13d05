/*
 * Checks the raster filters and bitmap transformations against fixed pixel values. Small helpers
 * build single-colour RasterImages, read one pixel back as an R, G, B array, and run a filter into
 * a blank destination of the source's size, so most asserts compare one pixel's channels. Filters
 * take a destination and a source and return the filled image. Several tests give the two images
 * different sizes to check which pixels get written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Valrozo.Imaging;
using Valrozo.Imaging.Processing;
using Xunit;

namespace Valrozo.Imaging.Tests
{
    public class ImagingTests
    {
        /// <summary>
        /// Fills every pixel through the linear index, so it relies on SetPixel(i, ...) covering
        /// the whole image for each i below PixelsLength.
        /// </summary>
        static RasterImage Solid(int w, int h, int r, int g, int b)
        {
            var img = new RasterImage(w, h);
            for (int i = 0; i < img.PixelsLength; i++) img.SetPixel(i, (byte)r, (byte)g, (byte)b);
            return img;
        }

        static RasterImage Red() => Solid(4, 3, 200, 30, 10);

        static int[] Rgb(RasterImage img, int i = 0)
        {
            var c = Color.FromArgb(img.GetPixel(i));
            return new int[] { c.R, c.G, c.B };
        }

        /// <summary>
        /// The destination starts blank and has the source's size, so only the filter decides what
        /// ends up in it.
        /// </summary>
        static int[] Run(RasterImageFilter filter, RasterImage src, int i = 0) => Rgb(filter.Apply(new RasterImage(src.Width, src.Height), src), i);

        // White dot at (3,3) on black, 7x7.
        static RasterImage Dot()
        {
            var img = Solid(7, 7, 0, 0, 0);
            // Index 24 is (3,3) in a 7-wide image: 3 * 7 + 3.
            img.SetPixel(24, 255, 255, 255);
            return img;
        }

        [Fact]
        public void RasterImage_LinearIndexIsRowMajor_AndCloneIsIndependent()
        {
            var img = Solid(4, 3, 0, 0, 0);
            Assert.Equal(12, img.PixelsLength);
            // Index 9 in a 4-wide image is row 2, column 1 (2 * 4 + 1), and GetPixel(1, 2) reads
            // it back, so the first coordinate is x.
            img.SetPixel(9, 200, 30, 10);
            Assert.Equal(Color.FromArgb(200, 30, 10), img.GetPixel(1, 2));
            Assert.Equal(Color.FromArgb(200, 30, 10).ToArgb(), img.GetPixel(9));
            // Changing the clone must leave the original's pixel 9 as it was.
            var clone = img.Clone();
            clone.SetPixel(9, 1, 2, 3);
            Assert.Equal(new[] { 200, 30, 10 }, Rgb(img, 9));
            // A RasterImage made without a size still has one pixel.
            Assert.Equal(1, new RasterImage().PixelsLength);
        }

        // dst (10,20,220) blended with src (200,30,10) at Mixture 1 gives each mode's own value.
        [Theory]
        [InlineData(BlendMode.Normal, 9, 19, 219)]
        [InlineData(BlendMode.Additive, 209, 49, 229)]
        [InlineData(BlendMode.Subractive, 0, 0, 0)]
        [InlineData(BlendMode.Multiply, 6, 1, 7)]
        [InlineData(BlendMode.Overlay, 14, 3, 187)]
        [InlineData(BlendMode.ColorDodge, 207, 31, 72)]
        [InlineData(BlendMode.ColorBurn, 0, 0, 0)]
        [InlineData(BlendMode.Lighten, 199, 29, 219)]
        [InlineData(BlendMode.Darken, 9, 19, 9)]
        [InlineData(BlendMode.Reflect, 162, 2, 1)]
        [InlineData(BlendMode.Glow, 0, 0, 196)]
        public void BitmapBlender_Modes(BlendMode mode, int r, int g, int b)
        {
            // Normal at Mixture 1 keeps dst one lower per channel (10, 20, 220 becomes 9, 19,
            // 219); Lighten takes the larger channel, so 200 against 10 gives 199, and Darken the
            // smaller, so 10 against 200 gives 9, again one below.
            var blender = new BitmapBlender { Mixture = 1f, Mode = mode };
            Assert.Equal(new[] { r, g, b }, Rgb(blender.Apply(Solid(4, 3, 10, 20, 220), Red())));
        }

        [Fact] // Channel order: Mixture 0 keeps the source, red stays red
        public void BitmapBlender_MixtureZeroKeepsSourceChannels()
        {
            var blender = new BitmapBlender { Mixture = 0f };
            // Mixture 0 yields the source (200, 30, 10) one lower per channel, and the order shows
            // red and blue are not swapped.
            Assert.Equal(new[] { 199, 29, 9 }, Rgb(blender.Apply(Solid(4, 3, 10, 20, 220), Red())));
        }

        [Fact]
        public void BrightnessContrast_KeepsChannels_AddsBrightness_StretchesContrast()
        {
            Assert.Equal(new[] { 200, 30, 10 }, Run(new BrightnessContrastImageFilter(0, 0), Red()));
            // Brightness 0.2 adds 51 to each channel: 200 + 51 = 251, 30 + 51 = 81, 10 + 51 = 61.
            Assert.Equal(new[] { 251, 81, 61 }, Run(new BrightnessContrastImageFilter(0.2, 0), Red()));
            // Contrast 0.5 moves a uniform grey of 138 up to 150.
            Assert.Equal(new[] { 150, 150, 150 }, Run(new BrightnessContrastImageFilter(0, 0.5), Solid(2, 2, 138, 138, 138)));
        }

        [Fact]
        public void HslModification_ShiftsHue()
        {
            Assert.Equal(new[] { 200, 30, 10 }, Run(new HSLModificationImageFilter(0, 0, 0), Red()));
            // A hue shift of 120 rotates the channels: red's 200 moves to green, green's 30 to
            // blue and blue's 10 to red.
            Assert.Equal(new[] { 10, 200, 30 }, Run(new HSLModificationImageFilter(120, 0, 0), Red()));
        }

        [Fact]
        public void AutoLevel_StretchesRangeAndFlatImageGoesWhite()
        {
            // A one-colour image has no range to stretch, and every channel comes out 254.
            Assert.Equal(new[] { 254, 254, 254 }, Run(new AutoLevelImageFilter(), Red()));
            var ramp = new RasterImage(20, 10);
            // Pixel i gets 50 + i / 2 with integer division, so the 200 pixels run from 50 to 149;
            // the filter maps 50 to 0 and 149 to 254.
            for (int i = 0; i < 200; i++) ramp.SetPixel(i, (byte)(50 + i / 2), (byte)(50 + i / 2), (byte)(50 + i / 2));
            var result = new AutoLevelImageFilter().Apply(new RasterImage(20, 10), ramp);
            Assert.Equal(new[] { 0, 0, 0 }, Rgb(result, 0));
            Assert.Equal(new[] { 254, 254, 254 }, Rgb(result, 199));
        }

        [Fact]
        public void HistogramEqualization_ScalesByLuma_BlackStays()
        {
            var img = Red();
            // Index 11 is the last pixel; making it black gives the image two levels, and the
            // black pixel stays black.
            img.SetPixel(11, 0, 0, 0);
            var result = new HistogramEqualizationEffect().Apply(new RasterImage(4, 3), img);
            Assert.Equal(new[] { 255, 119, 39 }, Rgb(result, 0));
            Assert.Equal(new[] { 0, 0, 0 }, Rgb(result, 11));
            // A camera-sized image (9 megapixels) gives the same.
            var photo = new Bitmap(3000, 3000);
            using (var g = Graphics.FromImage(photo)) g.Clear(Color.FromArgb(200, 30, 10));
            // A 3000 by 3000 uniform image, nine million pixels, must give the same colour as the
            // 12-pixel one.
            Assert.Equal(new[] { 255, 119, 39 }, Run(new HistogramEqualizationEffect(), new RasterImage(photo)));
        }

        [Fact]
        public void Noise_ZeroIntensityCopies_CacheRepeatsUntilCleared()
        {
            Assert.Equal(new[] { 200, 30, 10 }, Run(new NoiseEffect { Intensity = 0f }, Red()));
            var src = Solid(8, 8, 128, 128, 128);
            var noise = new NoiseEffect();
            Func<int[]> all = () =>
            {
                var dst = noise.Apply(new RasterImage(8, 8), src);
                var list = new List<int>();
                for (int i = 0; i < 64; i++) list.AddRange(Rgb(dst, i));
                return list.ToArray();
            };
            // Two runs of the same NoiseEffect give identical pixels, and only after ClearCache
            // does the next run differ, so the noise is kept between calls.
            var first = all();
            Assert.Equal(first, all());
            noise.ClearCache();
            Assert.NotEqual(first, all());
        }

        [Fact]
        public void GaussianBlur_SpreadsDot_CancelLeavesItSharp()
        {
            // A uniform image stays almost unchanged, with only blue dropping from 10 to 9.
            Assert.Equal(new[] { 200, 30, 9 }, Run(new GaussianBlurEffect(), Red()));
            var blurred = new GaussianBlurEffect().Apply(new RasterImage(7, 7), Dot());
            // The dot's 255 spreads out: its centre keeps 13, the left neighbour at index 23 gets
            // 10, and the far corner stays 0.
            Assert.Equal(13, Rgb(blurred, 24)[0]);
            Assert.Equal(10, Rgb(blurred, 23)[0]);
            Assert.Equal(0, Rgb(blurred, 0)[0]);
            // With IsCancelled set, the result still holds the unblurred dot: 255 at the centre
            // and 0 beside it.
            var cancelled = new GaussianBlurEffect { IsCancelled = true }.Apply(new RasterImage(7, 7), Dot());
            Assert.Equal(255, Rgb(cancelled, 24)[0]);
            Assert.Equal(0, Rgb(cancelled, 25)[0]);
            // Images of other widths: each keeps its own row stride.
            Assert.Equal(13, Rgb(new GaussianBlurEffect().Apply(new RasterImage(9, 7), Dot()), 30)[0]);
            // Index 18 in a 5-wide image is (3,3); blurring that dot in place must match blurring
            // the 7x7 dot into a 5x5 destination at the same spot.
            var corner = Solid(5, 5, 0, 0, 0);
            corner.SetPixel(18, 255, 255, 255);
            Assert.Equal(Run(new GaussianBlurEffect(), corner, 18), Rgb(new GaussianBlurEffect().Apply(new RasterImage(5, 5), Dot()), 18));
        }

        [Fact]
        public void Convolution_KernelFactorOffset_AndZeroFactorClonesSource()
        {
            // The default kernel leaves a uniform red image unchanged.
            Assert.Equal(new[] { 200, 30, 10 }, Run(new Convolution3X3Effect(), Red()));
            // Every neighbour counts 1, the sum is divided by Factor 9 and Offset 10 is added: the
            // centre gets 255 / 9 = 28 plus 10 = 38, the diagonal (2,2) at index 16 has the dot in
            // its window and also gets 38, and the corner, out of reach, gets only 10.
            var box = new Convolution3X3Effect { Kernel = new int[3, 3] { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } }, Factor = 9, Offset = 10 };
            var result = box.Apply(new RasterImage(7, 7), Dot());
            Assert.Equal(38, Rgb(result, 24)[0]);
            Assert.Equal(38, Rgb(result, 16)[0]);
            Assert.Equal(10, Rgb(result, 0)[0]);

            var src = Red();
            var dst = Solid(4, 3, 1, 2, 3);
            // Factor 0 returns a new image copied from the source and leaves dst's own pixels
            // untouched.
            var clone = new Convolution3X3Effect { Factor = 0 }.Apply(dst, src);
            Assert.NotSame(src, clone);
            Assert.Equal(new[] { 200, 30, 10 }, Rgb(clone));
            Assert.Equal(new[] { 1, 2, 3 }, Rgb(dst));

            // Images of other widths: pixel (0,1) stays at (0,1).
            var rows = Solid(3, 2, 0, 0, 0);
            // Index 3 in a 3-wide image is (0,1); that is index 2 in a 2-wide destination and
            // index 4 in a 4-wide one, and both must hold the colour.
            rows.SetPixel(3, 200, 30, 10);
            Assert.Equal(new[] { 200, 30, 10 }, Rgb(new Convolution3X3Effect().Apply(new RasterImage(2, 2), rows), 2));
            Assert.Equal(new[] { 200, 30, 10 }, Rgb(new Convolution3X3Effect().Apply(new RasterImage(4, 2), rows), 4));
        }

        [Fact] // Static readers clamp coordinates to the image
        public void ConvolutionFilterEffect_ReadsClampedPixels()
        {
            var img = Red();
            int w = 4, h = 3;
            // (-1, 5) is clamped to (0, 2), a red pixel, which reads as brightness 64; (9, -2)
            // below is clamped to (3, 0) and returns the red ARGB value.
            Assert.Equal(64, ConvolutionFilterEffect.GetPixelBrightness(img, -1, 5, ref w, ref h));
            Assert.Equal(Color.FromArgb(200, 30, 10).ToArgb(), ConvolutionFilterEffect.GetPixelColor(img, 9, -2, ref w, ref h));
        }

        [Fact]
        public void GradientMap_DefaultGrey_SepiaWithBrightness_TooFewColoursThrow()
        {
            // With no gradient given, red maps to a grey of 63.
            Assert.Equal(new[] { 63, 63, 63 }, Run(new GradientMapEffect(), Red()));
            var sepia = new GradientMapEffect(Gradient.GradientBlackSepia) { BrightnessFactor = 1f };
            // The black-to-sepia gradient with BrightnessFactor 1 maps red to (111, 65, 19).
            Assert.Equal(new[] { 111, 65, 19 }, Run(sepia, Red()));
            var single = new GradientMapEffect(new Gradient(new List<Color> { Color.Red }));
            // A gradient with a single colour throws ArgumentException when applied.
            Assert.Throws<ArgumentException>(() => single.Apply(new RasterImage(1, 1), Red()));
            // 4 colours: 256 entries do not split evenly, and white still maps to the last colour.
            var four = new GradientMapEffect(new Gradient(new List<Color> { Color.Black, Color.Red, Color.Lime, Color.Blue }));
            Assert.Equal(new[] { 0, 0, 255 }, Run(four, Solid(1, 1, 255, 255, 255)));
        }

        [Fact] // every filter stops at the shorter image
        public void Filters_WriteOnlyTheOverlap()
        {
            var filters = new RasterImageFilter[]
            {
                new BitmapBlender(), new BrightnessContrastImageFilter(0.2, 0), new HSLModificationImageFilter(120, 0, 0),
                new AutoLevelImageFilter(), new HistogramEqualizationEffect(), new NoiseEffect(), new GaussianBlurEffect(),
                new Convolution3X3Effect(), new GradientMapEffect(),
            };
            // Each filter writes a 2x1 source into a 4x3 destination, where index 2, (2,0), and
            // index 11, the last pixel, lie outside the source and must keep (1, 2, 3); the
            // reverse, a 4x3 source into a 2x1 destination, must not throw.
            foreach (var filter in filters)
            {
                var dst = Solid(4, 3, 1, 2, 3);
                filter.Apply(dst, Solid(2, 1, 200, 30, 10));
                Assert.Equal(new[] { 1, 2, 3 }, Rgb(dst, 2));
                Assert.Equal(new[] { 1, 2, 3 }, Rgb(dst, 11));
                filter.Apply(Solid(2, 1, 1, 2, 3), Red());
            }
        }

        /// <summary>
        /// A 100x50 bitmap, red on the left half and blue on the right, with one lime pixel at
        /// (10,10), so crops and flips can be told apart.
        /// </summary>
        static Bitmap Card()
        {
            var bmp = new Bitmap(100, 50);
            bmp.SetResolution(96, 96);
            using (var g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 50, 50);
                g.FillRectangle(Brushes.Blue, 50, 0, 50, 50);
            }
            bmp.SetPixel(10, 10, Color.Lime);
            return bmp;
        }

        [Fact]
        public void Transformations_CropResizeRotateFlip()
        {
            var bmp = Card();
            var crop = WriteableBitmapTransformationExtensions.Crop(bmp, new Rectangle(10, 10, 20, 20));
            Assert.Equal(new Size(20, 20), crop.Size);
            // The crop's origin is the card's (10,10), the lime pixel.
            Assert.Equal(Color.Lime.ToArgb(), crop.GetPixel(0, 0).ToArgb());
            Assert.Equal(new Size(50, 25), WriteableBitmapTransformationExtensions.Resize(bmp, 0.5f, InterpolationMode.Bilinear).Size);
            // A scale of 0 throws, yet Resize with width 0 and height 10 returns a 1x1 bitmap.
            Assert.Throws<ArgumentException>(() => WriteableBitmapTransformationExtensions.Resize(bmp, 0f, InterpolationMode.Bilinear));
            Assert.Equal(new Size(1, 1), WriteableBitmapTransformationExtensions.Resize(bmp, 0, 10, InterpolationMode.Bilinear).Size);
            // Rotating by 90 degrees swaps width and height.
            Assert.Equal(new Size(50, 100), WriteableBitmapTransformationExtensions.Rotate(bmp, 90).Size);

            var flipX = WriteableBitmapTransformationExtensions.Flip(bmp, FlipMode.Horizontal);
            // A horizontal flip puts blue at the left edge and red at x = 99, while the card
            // itself still has red at (0,0), so Flip returns a new bitmap.
            Assert.Equal(Color.Blue.ToArgb(), flipX.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), flipX.GetPixel(99, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            var flipY = WriteableBitmapTransformationExtensions.Flip(bmp, FlipMode.Vertical);
            // In a 50-high image, a vertical flip moves row 10 to 49 - 10 = 39.
            Assert.Equal(Color.Lime.ToArgb(), flipY.GetPixel(10, 39).ToArgb());

            var indexed = new Bitmap(4, 4, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            indexed.SetResolution(96, 96);
            // Crop also accepts an 8-bit indexed bitmap.
            Assert.Equal(new Size(2, 2), WriteableBitmapTransformationExtensions.Crop(indexed, 1, 1, 2, 2).Size);
        }
    }
}
