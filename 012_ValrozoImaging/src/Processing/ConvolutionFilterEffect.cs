using System.Drawing;
using System.Reflection.Emit;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// Static pixel readers that clamp coordinates into the image, used by the convolution effects.
    /// </summary>
    public class ConvolutionFilterEffect
    {
        /// <summary>
        /// Calculates the brightness of the pixel in the input image at the coordinates <paramref name="x"/> and <paramref name="y"/>.
        /// </summary>
        /// <param name="input">The input image.</param>
        /// <param name="x">Horizontal X-th position of the pixel whose brightness gets calculated.</param>
        /// <param name="y">Vertical Y-th position of the pixel whose brightness gets calculated.</param>
        /// <param name="w">Width of the image.</param>
        /// <param name="h">Height of the image.</param>
        /// <returns>The brightness of the pixel at the given position.</returns>
        public static int GetPixelBrightness(RasterImage input, int x, int y, ref int w, ref int h)
        {
            
                // Out-of-range coordinates are clamped to the border, so callers may pass x-1 or
                // y+1 at the edges; w and h must be positive or the index becomes negative.
                if (y < 0) { y = 0; } if (x < 0) { x = 0; }
                if (y >= h) { y = h - 1; } if (x >= w) { x = w - 1; }
                // Row-major index with w as the stride; w must match the row width GetPixel
                // expects.
                int index = y * w + x;
                Color pixel = Color.FromArgb(input.GetPixel(index));
                // Weights sum to 32768, so the shift by 15 gives a weighted mean in 0..255; pure
                // white gives 255*32768>>15 = 255.
                return (pixel.R * 6966 + pixel.G * 23436 + pixel.B * 2366) >> 15;
        }

        /// <summary>
        /// Calculates the value of the pixel in the input image at the coordinates <paramref name="x"/> and <paramref name="y"/>.
        /// </summary>
        /// <param name="input">The input image.</param>
        /// <param name="x">Horizontal X-th position of the pixel whose value gets calculated.</param>
        /// <param name="y">Vertical Y-th position of the pixel whose value gets calculated.</param>
        /// <param name="w">Width of the image.</param>
        /// <param name="h">Height of the image.</param>
        /// <returns>The value of the pixel at the given position.</returns>
        public static int GetPixelColor(RasterImage input, int x, int y, ref int w, ref int h)
        {
            
                if (y < 0) { y = 0; } if (x < 0) { x = 0; }
                if (y >= h) { y = h - 1; } if (x >= w) { x = w - 1; }
                int index = y * w + x;
                Color pixel = Color.FromArgb(input.GetPixel(index));
                // Forces alpha to 255 so callers can unpack R, G and B from bits 16, 8 and 0 of an
                // opaque ARGB value.
                return Color.FromArgb(255, pixel.R, pixel.G, pixel.B).ToArgb();
            
        }
    }
}
