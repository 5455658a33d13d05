using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// Represents a filter that modifies the brightness and contrast levels of an image.
    /// </summary>
    public class BrightnessContrastImageFilter : RasterImageFilter
    {
        private double brightnessLevel;
        private double contrastLevel;
        /// <summary>
        /// Gets or sets the brightness level.
        /// </summary>
        public double BrightnessLevel {
            get { return brightnessLevel; }
            set { brightnessLevel = value; }
        }
        /// <summary>
        /// Gets or sets the contrast level.
        /// </summary>
        public double ContrastLevel {
            get { return contrastLevel; }
            set { contrastLevel = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref=" BrightnessContrastImageFilter "/> class.
        /// </summary>
        public BrightnessContrastImageFilter() {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref=" BrightnessContrastImageFilter "/> class
        /// with the specified brightness level and contrast level.
        /// </summary>
        /// <param name="brightnessLevel">The brightness level.</param>
        /// <param name="contrastLevel">The contrast level.</param>
        public BrightnessContrastImageFilter(double brightnessLevel, double contrastLevel) {
            BrightnessLevel = brightnessLevel;
            ContrastLevel = contrastLevel;
        }
        /// <summary>
        /// Applies the image filter to an image by modifying the brightness and contrast levels of the image.
        /// </summary>
        /// <param name="destination">The image that receives the modified pixels.</param>
        /// <param name="source">The image whose pixels are modified.</param>
        /// <returns>The modified image.</returns>
        public override RasterImage Apply(RasterImage destination, RasterImage source) {
            PixelColor sc = new PixelColor(0);
            int r, w, g, b;
            double t;
            int th;
            int i, count = destination.PixelsLength;
            if (source.PixelsLength < count) count = source.PixelsLength;
            // Brightness is an offset in units of full scale: 0.2 adds 51 to every channel, and a
            // negative value darkens.
            w = (int)(BrightnessLevel * 255);
            t = 1 + ContrastLevel;
            // The contrast gain is (1 + ContrastLevel) squared. 0 gives 1 (no change), 0.5 gives
            // 2.25, and -1 gives 0 (flat gray).
            t *= t;
            // The gain is kept as 17.15 fixed point plus one. A gain of 1 therefore yields exactly
            // 32769, the value tested below to skip the contrast step.
            th = ((int)(t * 32768)) + 1;
            for (i = 0; i < count; ++i) {
                sc.Load(source.GetPixel(i));
                // Brightness is clamped before contrast so the contrast step always starts from a
                // 0..255 value.
                r = sc.GetRed(); g = sc.GetGreen(); b = sc.GetBlue();

                if (w != 0) {
                    r += w;
                    g += w;
                    b += w;

                    if (r > 255)
                        r = 255;
                    else if (r < 0)
                        r = 0;
                    if (g > 255)
                        g = 255;
                    else if (g < 0)
                        g = 0;
                    if (b > 255)
                        b = 255;
                    else if (b < 0)
                        b = 0;
                }

                if (th != 32769) {
                    // The value is scaled around mid-gray 128. With gain 2.25, input 200 gives 72
                    // * 73729 >> 15 = 161, plus 128 is 289, which clamps to 255.
                    r = ((r - 128) * th) >> 15;
                    g = ((g - 128) * th) >> 15;
                    b = ((b - 128) * th) >> 15;

                    r += 128;
                    g += 128;
                    b += 128;

                    if (r > 255)
                        r = 255;
                    else if (r < 0)
                        r = 0;
                    if (g > 255)
                        g = 255;
                    else if (g < 0)
                        g = 0;
                    if (b > 255)
                        b = 255;
                    else if (b < 0)
                        b = 0;
                }
                // The alpha of the source is not passed on. Only the three channels are written,
                // over the overlapping pixel range.
                destination.SetPixel(i,
                    (byte)r,
                    (byte)g,
                    (byte)b
                    );
            }
            return destination;
        }
    }
}
