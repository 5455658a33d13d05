using System;

namespace Valrozo.Imaging.Processing
{
    public class HSLModificationImageFilter : RasterImageFilter
    {
        #region Initialize

        public HSLModificationImageFilter()
        {
        }

        public HSLModificationImageFilter(double hue, double luminance, double saturation)
        {
            this.Hue = hue;
            this.Luminance = luminance;
            this.Saturation = saturation;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shifts hue, saturation and luminance by the fixed offsets; sums are passed to HSLColor
        /// as they are, with no clamping here.
        /// </summary>
        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            var hslColor = new HSLColor(0);
            var dtsLength = destination.PixelsLength;
            var srcLength = source.PixelsLength;
            var length = srcLength > dtsLength ? dtsLength : srcLength;
            for (var i = 0; i < length; i++)
            {
                ((PixelColor)hslColor).Load(source.GetPixel(i));
                // Note the constructor order: hue, saturation, luminance, unlike this class's
                // constructor.
                destination.SetPixel(i, new HSLColor(hslColor.GetHue() + this.Hue, hslColor.GetSaturation() + this.Saturation, hslColor.GetLuminance() + this.Luminance).Convert());
            }
            return destination;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets or sets the time to difference of Hue.
        /// </summary>
        public double Hue { get; set; }

        /// <summary>
        /// Gets or sets the time to difference of luminance.
        /// </summary>
        public double Luminance { get; set; }

        /// <summary>
        /// Gets or sets the time to difference of saturation.
        /// </summary>
        public double Saturation { get; set; }

        #endregion
    }
}
