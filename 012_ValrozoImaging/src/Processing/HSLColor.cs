using System;
using System.Drawing;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// A packed ARGB pixel read and built in HSL terms: hue in degrees 0..360, saturation and
    /// luminance in 0..1.
    /// </summary>
    internal class HSLColor : PixelColor
    {
        public HSLColor(int argb)
            : base(argb)
        {
        }

        /// <summary>
        /// Hue wraps modulo 360; saturation and luminance are clamped to 0..1.
        /// </summary>
        public HSLColor(double hue, double saturation, double luminance)
            : base(FromHsl(hue, saturation, luminance))
        {
        }

        // The HSL values are computed from the current value on every call, so they follow Load.
        public double GetHue()
        {
            return Color.FromArgb(Argb).GetHue();
        }

        public double GetSaturation()
        {
            return Color.FromArgb(Argb).GetSaturation();
        }

        public double GetLuminance()
        {
            return Color.FromArgb(Argb).GetBrightness();
        }

        /// <summary>
        /// Returns the colour as an opaque <see cref="Color"/>.
        /// </summary>
        public Color Convert()
        {
            return Color.FromArgb(255, GetRed(), GetGreen(), GetBlue());
        }

        private static int FromHsl(double hue, double saturation, double luminance)
        {
            hue %= 360.0;
            if (hue < 0) { hue += 360.0; }
            saturation = saturation < 0 ? 0 : (saturation > 1 ? 1 : saturation);
            luminance = luminance < 0 ? 0 : (luminance > 1 ? 1 : luminance);

            double chroma = (1.0 - Math.Abs(2.0 * luminance - 1.0)) * saturation;
            double x = chroma * (1.0 - Math.Abs(hue / 60.0 % 2.0 - 1.0));
            double m = luminance - chroma / 2.0;
            double r, g, b;
            switch ((int)(hue / 60.0))
            {
                case 0: r = chroma; g = x; b = 0; break;
                case 1: r = x; g = chroma; b = 0; break;
                case 2: r = 0; g = chroma; b = x; break;
                case 3: r = 0; g = x; b = chroma; break;
                case 4: r = x; g = 0; b = chroma; break;
                default: r = chroma; g = 0; b = x; break;
            }
            return Color.FromArgb(255,
                (int)Math.Round((r + m) * 255.0),
                (int)Math.Round((g + m) * 255.0),
                (int)Math.Round((b + m) * 255.0)).ToArgb();
        }
    }
}
