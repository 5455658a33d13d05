/*
 * Maps each source pixel's luminance, optionally shifted by brightness and stretched by contrast,
 * to a color from the gradient's red, green and blue palette tables, writing it to the destination
 * at the same index.
 */
namespace Valrozo.Imaging.Processing
{
    public class GradientMapEffect : RasterImageFilter
    {
        #region Initialize

        public GradientMapEffect() : this(new Gradient()) { }

        public GradientMapEffect(Gradient gradient)
        {
            this.Map = gradient;
            // Zero for both factors makes Apply skip the brightness and contrast steps.
            this.BrightnessFactor = this.ContrastFactor = 0f;
        }

        #endregion

        #region Public Methods

        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            var color = new PixelColor(0);
            var length = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
            var redMap = this.Map.Palette.Red;
            var greenMap = this.Map.Palette.Green;
            var blueMap = this.Map.Palette.Blue;
            var brightness = (int)(this.BrightnessFactor * 255f);
            var factor = 1f + this.ContrastFactor;
            factor *= factor;
            // ContrastFactor 0 yields 32769, the value Apply treats as no change; ContrastFactor
            // 0.5 squares to 2.25, giving 73729, so y 200 becomes ((72 * 73729) >> 15) + 128 =
            // 290, clamped to 255.
            var contrast = (int)(factor * 32768f) + 1;
            for (int i = 0; i < length; i++)
            {
                color.Load(source.GetPixel(i));
                // The weights sum to 32768, so the shift gives a gray in 0 to 255, a valid table
                // index even when both later steps are skipped.
                int y = color.GetRed() * 6966 + color.GetGreen() * 23436 + color.GetBlue() * 2366 >> 15;
                if (brightness != 0)
                {
                    y += brightness;
                    y = y < 0 ? 0 : (y > 255 ? 255 : y);
                }
                if (contrast != 32769)
                {
                    y -= 128;
                    y = (y * contrast >> 15) + 128;
                    y = y < 0 ? 0 : (y > 255 ? 255 : y);
                }
                destination.SetPixel(i, redMap[y], greenMap[y], blueMap[y]);
            }
            return destination;
        }

        #endregion

        #region Accessors

        public Gradient Map { get; set; }

        public float BrightnessFactor { get; set; }

        public float ContrastFactor { get; set; }

        #endregion
    }
}
