/*
 * Equalizes the image by luminance. It builds a 256-bin gray histogram and turns it into a
 * cumulative curve blended with the identity by ContrastIntensity. It then scales each pixel's
 * channels by the ratio of mapped gray to original gray, so channel proportions are largely kept
 * while brightness is redistributed.
 */
namespace Valrozo.Imaging.Processing
{
    public class HistogramEqualizationEffect : RasterImageFilter
    {
        #region Initialize

        public HistogramEqualizationEffect()
        {
            this.ContrastIntensity = 1f;
        }

        #endregion

        #region Public Methods

        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            var color = new PixelColor(0);
            var length = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
            var histogram = new int[256];
            // Each pixel's gray is kept for the second pass, which reads it back by pixel index.
            var grayIndexes = new int[length];
            var factor = (int)(ContrastIntensity * 255f);
            for (int i = 0; i < length; i++)
            {
                color.Load(source.GetPixel(i));
                var y = color.GetRed() * 6966 + color.GetGreen() * 23436 + color.GetBlue() * 2366 >> 15;
                histogram[y]++;
                grayIndexes[i] = y;
            }
            for (int i = 1; i < 256; i++)
            {
                histogram[i] += histogram[i - 1];
            }
            for (int i = 0; i < 256; i++)
            {
                // The cumulative count is scaled to 0 to 256. For example, grays 0, 0, 100 and 200
                // give bin 100 a count of 3, so 3 * 256 / 4 = 192. With ContrastIntensity 1
                // (factor 255) the blend then gives 255 * 192 >> 8 = 191.
                histogram[i] = (int)(((long)histogram[i] << 8) / length);
                histogram[i] = (factor * histogram[i] >> 8) + ((255 - factor) * i >> 8);
            }
            for (int i = 0; i < length; i++)
            {
                color.Load(source.GetPixel(i));
                var r = color.GetRed();
                var g = color.GetGreen();
                var b = color.GetBlue();
                var index = grayIndexes[i];
                // Pixels with gray 0 are copied unchanged, which also avoids dividing by zero.
                if (index != 0)
                {
                    var correction = histogram[index];
                    var red = r * correction / index;
                    var green = g * correction / index;
                    var blue = b * correction / index;
                    r = (byte)(red < 0 ? 0 : (red > 255 ? 255 : red));
                    g = (byte)(green < 0 ? 0 : (green > 255 ? 255 : green));
                    b = (byte)(blue < 0 ? 0 : (blue > 255 ? 255 : blue));
                }
                destination.SetPixel(i, r, g, b);
            }
            return destination;
        }

        #endregion

        #region Accessors

        public float ContrastIntensity { get; set; }

        #endregion
    }
}
