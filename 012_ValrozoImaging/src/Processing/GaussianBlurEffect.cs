/*
 * Blurs the overlap of source and destination with a recursive approximation of a Gaussian whose
 * width is set by Sigma. The source is copied into a float RGB buffer scaled to 0..1 and padded by
 * three edge-replicated pixels on every side. Each row is filtered forward and then backward. The
 * buffer is then transposed so columns become rows, filtered the same way and transposed back, and
 * finally its interior is scaled to bytes and written to destination.
 */
using System;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// Represents an image effect filter that performs gaussian blur on images and photos.
    /// </summary>
    public class GaussianBlurEffect : RasterImageFilter
    {
        private const int PaddingWidth = 3;
        private const int PaddingHeight = 3;
        /// <summary>
        /// Polled at the start of every row in BlurHorizontal and never reset here. Once it is set,
        /// this and later Apply calls skip the remaining filtering, but Apply still writes out
        /// whatever the buffer holds.
        /// </summary>
        private bool _IsCancelled;
        private float _Sigma;


        public bool IsCancelled
        {
            get { return _IsCancelled; }
            set { _IsCancelled = value; }
        }

        /// <summary>
        /// A Sigma of 0 makes B, b1 and b2 zero and b3 one, so the filter returns its input
        /// unchanged.
        /// </summary>
        public float Sigma
        {
            get { return _Sigma; }
            set { _Sigma = value; }
        }

        public GaussianBlurEffect()
        {
            Sigma = 1;
        }

        private float[] CreatePaddedProcessing(RasterImage image, int width, int height)
        {
            float[] imageData = ToFloatArrayPadding(image, width, height);
            Blur(ref imageData, width, height, Sigma);
            return imageData;
        }

        private void Blur(ref float[] imageData, int width, int height, float sigma)
        {
            int size = width + 6;
            int size2 = height + 6;

            float w = sigma, ww = w * w, www = ww * w;

            // b3 = 1 - (B + b1 + b2) / N makes the weights sum to one, so a flat area keeps its
            // value. With sigma 1, N ≈ 5.873, B ≈ 6.567, b1 ≈ -2.695, b2 ≈ 0.422 and b3 ≈ 0.269.
            float N = 1.57825f + (2.44413f * w) + (1.4281f * ww) + (0.422205f * www);
            float B = (2.44413f * w) + (2.85619f * ww) + (1.26661f * www);
            float b1 = -((1.4281f * ww) + (1.26661f * www));
            float b2 = 0.422205f * www;
            float b3 = 1.0f - (B + b1 + b2) / N;

            BlurHorizontal(ref imageData, size, size2, N, B, b1, b2, b3);

            float[] processedData = new float[imageData.Length];
            // Transposes into processedData, so the next row pass runs down the original columns;
            // this is why the width and height arguments are exchanged.
            Swap(ref imageData, ref processedData, size, size2);

            BlurHorizontal(ref processedData, size2, size, N, B, b1, b2, b3);
            // Transposes back into the array the caller passed, so the result lands in the buffer
            // that CreatePaddedProcessing returns.
            Swap(ref processedData, ref imageData, size2, size);
        }

        private void BlurHorizontal(ref float[] imageData, int width, int height, float divider, float multiplier, float multiplier2, float multiplier3, float multiplier4)
        {

            divider = 1.0f / divider;
            int fresh = width * 3;

            for (int y = 0; y < height; y++)
            {
                if (IsCancelled)
                {
                    return;
                }

                int index = y * fresh;

                // The forward pass starts at the fourth pixel because each output needs the three
                // pixels before it. It overwrites in place, so those neighbours already hold
                // filtered values, which is what makes the filter recursive.
                for (int index2 = index + 9; index2 < index + fresh; index2 += 3)
                {
                    imageData[index2] = multiplier4 * imageData[index2] + (multiplier * imageData[index2 - 3] + multiplier2 * imageData[index2 - 6] + multiplier3 * imageData[index2 - 9]) * divider;
                    imageData[index2 + 1] = multiplier4 * imageData[index2 + 1] + (multiplier * imageData[index2 + 1 - 3] + multiplier2 * imageData[index2 + 1 - 6] + multiplier3 * imageData[index2 + 1 - 9]) * divider;
                    imageData[index2 + 2] = multiplier4 * imageData[index2 + 2] + (multiplier * imageData[index2 + 2 - 3] + multiplier2 * imageData[index2 + 2 - 6] + multiplier3 * imageData[index2 + 2 - 9]) * divider;
                }

                // The backward pass starts at the fourth pixel from the row end (index + fresh -
                // 12). It walks left using the three already updated pixels to its right.
                for (int index3 = index + fresh - 9 - 3; index3 >= index; index3 -= 3)
                {
                    imageData[index3] = multiplier4 * imageData[index3] + (multiplier * imageData[index3 + 3] + multiplier2 * imageData[index3 + 6] + multiplier3 * imageData[index3 + 9]) * divider;
                    imageData[index3 + 1] = multiplier4 * imageData[index3 + 1] + (multiplier * imageData[index3 + 1 + 3] + multiplier2 * imageData[index3 + 1 + 6] + multiplier3 * imageData[index3 + 1 + 9]) * divider;
                    imageData[index3 + 2] = multiplier4 * imageData[index3 + 2] + (multiplier * imageData[index3 + 2 + 3] + multiplier2 * imageData[index3 + 2 + 6] + multiplier3 * imageData[index3 + 2 + 9]) * divider;
                }
            }
        }

        private static float[] ToFloatArrayPadding(RasterImage image, int width, int height)
        {
            int f_width = width + 3 * 2;
            int f_height = height + 3 * 2;
            float[] imageData = new float[f_width * f_height * 3];

            int index2 = 0;
            int index = 0;

            PixelColor pixel = new PixelColor(0);

            for (int y = -3; y < height + 3; y++)
            {
                int sourceY = y;
                // Out-of-range rows and columns clamp to the nearest edge, so the padding repeats
                // border pixels. The source row stride is image.Width, not the overlap width.
                if (sourceY < 0) { sourceY = 0; } else if (sourceY >= height) { sourceY = height - 1; }

                for (int x = -3; x < width + 3; x++, index2 += 3)
                {
                    int sourceX = x;
                    if (sourceX < 0) { sourceX = 0; } else if (sourceX >= width) { sourceX = width - 1; }

                    index = sourceY * image.Width + sourceX;
                    pixel.Load(image.GetPixel(index));
                    // Scaling by about 1/255 maps channel values 0..255 to 0..1, and Apply
                    // reverses this by multiplying by 255.
                    imageData[index2] = pixel.GetRed() * 0.003921569f;
                    imageData[index2 + 1] = pixel.GetGreen() * 0.003921569f;
                    imageData[index2 + 2] = pixel.GetBlue() * 0.003921569f;
                }
            }

            return imageData;
        }


        /// <summary>
        /// Applies Gaussian blur effect to the source image and stores the result in the destination image.
        /// </summary>
        /// <param name="destination">A destination image to store the result.</param>
        /// <param name="source">An input image.</param>
        /// <returns>The destination image.</returns>
        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            // Only the overlap of source and destination is blurred; each image's own width is used
            // as its row stride.
            int width = Math.Min(source.Width, destination.Width);
            int height = Math.Min(source.Height, destination.Height);

            float[] procDatas = CreatePaddedProcessing(source, width, height);
            int f_width = width + 3 * 2;

            int newPixel = 0;

            for (int y = 0; y < height; y++)
            {
                newPixel = y * destination.Width;
                for (int x = 0; x < width; x++, newPixel++)
                {
                    // Skips the three padding rows and columns. For width 10, f_width is 16, so
                    // pixel (0, 0) reads from (3 * 16 + 3) * 3 = 153.
                    int procPos = ((y + 3) * f_width + x + 3) * 3;
                    // The byte cast truncates, so 0.999 becomes 254 rather than 255.
                    byte r = (byte)(procDatas[procPos] * 255f),
                        g = (byte)(procDatas[procPos + 1] * 255f),
                        b = (byte)(procDatas[procPos + 2] * 255f);

                    destination.SetPixel(newPixel, r, g, b);
                }
            }

            return destination;
        }

        private static void Swap<T>(ref T[] array1, ref T[] array2, int width, int height)
        {
            for (int y = 0; y < height; y++)
            {
                int temp = y * width * 3;
                for (int x = 0; x < width; x++)
                {
                    int temp2 = x * height * 3;
                    // Pixel (x, y) of the width-by-height source goes to row x, column y of the
                    // height-by-width target. array1 is only read.
                    int lol = temp2 + y * 3, temp3 = temp + x * 3;
                    array2[lol] = array1[temp3];
                    array2[lol + 1] = array1[temp3 + 1];
                    array2[lol + 2] = array1[temp3 + 2];
                }
            }
        } 
    }
}
