/*
 * Applies a 3x3 integer kernel to the red, green and blue channels of every pixel in the overlap
 * of source and destination, and writes the results into destination. Each neighbour is read
 * through ConvolutionFilterEffect.GetPixelColor, which clamps coordinates to the image edge, so
 * border pixels reuse their nearest row or column. Each weighted sum is divided by Factor, shifted
 * by Offset and clamped to 0..255. A Factor of zero skips all work and returns a clone of the
 * source.
 */
using System;
using System.Reflection.Emit;

namespace Valrozo.Imaging.Processing
{
    public class Convolution3X3Effect : RasterImageFilter
    {
        private int _Offset;
        /// <summary>
        /// Must be at least 3x3: Apply reads indices 0..2 in both dimensions, so a smaller array
        /// throws IndexOutOfRangeException, and any extra rows or columns are ignored.
        /// </summary>
        private int[,] _Kernel;
        private int _Factor;

        /// <summary>
        /// The convolution kernel used by the effect to convolve the input signal.
        /// </summary>
        public int[,] Kernel
        {
            get { return _Kernel; }
            set { _Kernel = value; }
        }

        /// <summary>
        /// The number added to the final calculated value of a pixel to help the value float above the background, it's like a polishing factor, 0 by default.
        /// </summary>
        public int Offset
        {
            get { return _Offset; }
            set { _Offset = value; }
        }

        /// <summary>
        /// The number by which final calculated value of a pixel is divided in the end, 1 by default.
        /// </summary>
        public int Factor
        {
            get { return _Factor; }
            set { _Factor = value; }
        }

        /// <summary>
        /// The identity kernel with Factor 1 and Offset 0 makes Apply copy each pixel's RGB
        /// unchanged, because a single weight of 1 times a byte value never needs clamping.
        /// </summary>
        public Convolution3X3Effect()
        {
            Kernel = new int[3, 3] { { 0, 0, 0 }, { 0, 1, 0 }, { 0, 0, 0 } };
            Factor = 1;
            Offset = 0;
        }

        /// <summary>
        /// Chaining to this() keeps the default Factor and Offset. The caller's array is stored by
        /// reference, so later edits to it change the effect.
        /// </summary>
        public Convolution3X3Effect(int[,] kernel) : this()
        {
            Kernel = kernel;
        }

        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            // Guards the divisions below against DivideByZeroException. In that case destination
            // is left untouched and a clone of the source is returned instead.
            if (_Factor != 0)
            {
                // Kernel entries are copied into locals once per call, so replacing Kernel during
                // Apply does not affect it.
                int newPixel = 0, m00 = Kernel[0, 0], m01 = Kernel[0, 1], m02 = Kernel[0, 2]
                    , m10 = Kernel[1, 0], m11 = Kernel[1, 1], m12 = Kernel[1, 2]
                    , m20 = Kernel[2, 0], m21 = Kernel[2, 1], m22 = Kernel[2, 2];

                // Only the overlap of both images is processed; the source width is passed to
                // GetPixelColor as the row stride.
                int minWidth = Math.Min(source.Width, destination.Width),
                    minHeight = Math.Min(source.Height, destination.Height);
                // Copied into a local because GetPixelColor takes width and height by ref. It is
                // the row stride for source indices, while minHeight bounds the vertical clamp.
                int srcWidth = source.Width;
                // Linear destination index, reset at the start of each row using the destination
                // width.
                int pixelStart = 0;
                int red, green, blue;
                for (int y = 0; y < minHeight; y++)
                {
                    // Rows start at y times the destination width, so destination pixels beyond
                    // minWidth or minHeight keep their previous values.
                    pixelStart = y * destination.Width;
                    for (int x = 0; x < minWidth; x++, pixelStart++)
                    {
                        red = 0;
                        green = 0;
                        blue = 0;

                        // Zero weights skip the read entirely, so a kernel with only its centre
                        // set costs one read per pixel.
                        if (m00 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x - 1, y - 1, ref srcWidth, ref minHeight);
                            // Channels come from the packed ARGB value, with red in bits 16–23,
                            // green in 8–15 and blue in 0–7. For example, 0xFF336699 gives red 51,
                            // green 102 and blue 153.
                            red += ((newPixel >> 16) & 255) * m00;
                            green += ((newPixel >> 8) & 255) * m00;
                            blue += ((newPixel) & 255) * m00;
                        }

                        if (m01 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x, y - 1, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m01;
                            green += ((newPixel >> 8) & 255) * m01;
                            blue += ((newPixel) & 255) * m01;
                        }

                        if (m02 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x + 1, y - 1, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m02;
                            green += ((newPixel >> 8) & 255) * m02;
                            blue += ((newPixel) & 255) * m02;
                        }

                        if (m10 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x - 1, y, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m10;
                            green += ((newPixel >> 8) & 255) * m10;
                            blue += ((newPixel) & 255) * m10;
                        }
                        if(m11 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x, y, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m11;
                            green += ((newPixel >> 8) & 255) * m11;
                            blue += ((newPixel) & 255) * m11;
                        }

                        if (m12 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x + 1, y, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m12;
                            green += ((newPixel >> 8) & 255) * m12;
                            blue += ((newPixel) & 255) * m12;
                        }

                        if (m20 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x - 1, y + 1, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m20;
                            green += ((newPixel >> 8) & 255) * m20;
                            blue += ((newPixel) & 255) * m20;
                        }

                        if (m21 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x, y + 1, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m21;
                            green += ((newPixel >> 8) & 255) * m21;
                            blue += ((newPixel) & 255) * m21;
                        }

                        if (m22 != 0)
                        {
                            newPixel = ConvolutionFilterEffect.GetPixelColor(source, x + 1, y + 1, ref srcWidth, ref minHeight);
                            red += ((newPixel >> 16) & 255) * m22;
                            green += ((newPixel >> 8) & 255) * m22;
                            blue += ((newPixel) & 255) * m22;
                        }

                        // Integer division truncates toward zero before Offset is added. With all
                        // nine weights 1, Factor 9 and every neighbour 100, red is 900 / 9 + 0 =
                        // 100, and a sum of -5 with Factor 2 gives -2.
                        red = red / _Factor + _Offset;
                        green = green / _Factor + _Offset;
                        blue = blue / _Factor + _Offset;

                        // Negative sums from edge kernels clip to 0 and large sums clip to 255, so
                        // the byte casts below never wrap.
                        if (red > 255) { red = 255; } if (red < 0) { red = 0; }
                        if (green > 255) { green = 255; } if (green < 0) { green = 0; }
                        if (blue > 255) { blue = 255; } if (blue < 0) { blue = 0; }

                        // pixelStart advances with x, so it equals y * destination.Width + x.
                        destination.SetPixel(pixelStart, (byte)red, (byte)green, (byte)blue);
                    }
                }
                return destination;
            }
            else
                return source.Clone();
        }
    }
}
