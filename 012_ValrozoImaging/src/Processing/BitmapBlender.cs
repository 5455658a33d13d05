/*
 * Blends a source raster image into a destination pixel by pixel and writes the result back into
 * the destination, which Apply then returns. Mode selects one per-channel formula that combines
 * the source and destination red, green and blue bytes into a blended value. Mixture then weights
 * that blended value against the raw source channel. Both settings are read once at the start of
 * Apply, so they must be set before it runs. Only as many pixels as the shorter image holds are
 * processed.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// Represents a filter that applies a blending mode to an image.
    /// </summary>
    public class BitmapBlender : RasterImageFilter
    {
        /// <summary>
        /// Weight given to the mode's blended value in the final mix; it is stored as given, with
        /// no clamping, and turned into a weight out of 255 in Apply.
        /// </summary>
        private float mixture;
        private BlendMode mode;
        /// <summary>
        /// Initializes a new instance of the <see cref=" BitmapBlender "/> class.
        /// </summary>
        public BitmapBlender()
        {
            Mixture = 0.5F;
            Mode = BlendMode.Normal;
        }
        /// <summary>
        /// Applies a blending mode to a specified image by combining it with a source image.
        /// </summary>
        /// <param name="destination">The destination image that the source image is blended into.</param> 
        /// <param name="source">The source image to be blended with the destination image.</param>
        /// <returns>The blended image.</returns>
        public override RasterImage Apply(RasterImage destination, RasterImage source) {
            // Both colour holders are created once and reused, with each Load overwriting the
            // previous pixel.
            PixelColor sc = new PixelColor(0), dc = new PixelColor(0);
            #region Declarations
            // Destination pixels beyond the source's length stay untouched.
            int count = destination.PixelsLength;
            // Example: a Mixture of 0.5 gives mix 127 and antimix 128.
            int mix = (int)(Mixture * 255f);
            if (source.PixelsLength < destination.PixelsLength)
                count = source.PixelsLength;
            int antimix = 255 - mix;
            BlendMode m = Mode;
            for (int i = 0; i < count; i++) {
                sc.Load(source.GetPixel(i));
                dc.Load(destination.GetPixel(i));
                byte spr = sc.GetRed(), spg = sc.GetGreen(), spb = sc.GetBlue();
                byte dpr = dc.GetRed(), dpg = dc.GetGreen(), dpb = dc.GetBlue();
                int r, g, b;
                switch (m) {
                    // Normal takes the destination channels, so the final mix becomes a plain
                    // cross-fade between source and destination.
                    case BlendMode.Normal: {
                            r = dpr;
                            g = dpg;
                            b = dpb;
                        } break;
                    case BlendMode.Additive: {
                            r = spr + dpr;
                            g = spg + dpg;
                            b = spb + dpb;
                            if (r > 255) r = 255;
                            if (g > 255) g = 255;
                            if (b > 255) b = 255;
                        } break;
                    // The result is source plus destination minus 255, floored at 0; for example,
                    // 200 and 100 give 45, while 100 and 100 give 0.
                    case BlendMode.Subractive: {
                            r = spr + dpr;
                            g = spg + dpg;
                            b = spb + dpb;
                            if (r < 255) r = 0;
                            else r = r - 255;
                            if (g < 255) g = 0;
                            else g = g - 255;
                            if (b < 255) b = 0;
                            else b = b - 255;
                        } break;
                    case BlendMode.Multiply: {
                            // The product is scaled back into 0..255, so black in either image
                            // gives black and a white source keeps the destination value
                            // (255·d/255 = d).
                            r = (spr * dpr) / 255;
                            g = (spg * dpg) / 255;
                            b = (spb * dpb) / 255;
                        } break;
                    // The destination channel picks the branch: below 128 the product is doubled,
                    // otherwise the inverted values are screened; for example, s=100 and d=200
                    // give 255 - (2·155·55)/255 = 189.
                    case BlendMode.Overlay: {
                            if (dpr < 128) r = (2 * spr * dpr) / 255;
                            else r = 255 - (2 * (255 - spr) * (255 - dpr)) / 255;
                            if (dpg < 128) g = (2 * spg * dpg) / 255;
                            else g = 255 - (2 * (255 - spg) * (255 - dpg)) / 255;
                            if (dpb < 128) b = (2 * spb * dpb) / 255;
                            else b = 255 - (2 * (255 - spb) * (255 - dpb)) / 255;
                        } break;
                    // A destination of 255 is kept as is; otherwise the source times 256 is
                    // divided by the headroom 255 - d and clamped to 255; for example, s=128 and
                    // d=128 give 32768/127 = 258, clamped to 255.
                    case BlendMode.ColorDodge: {
                            if (dpr == 255) r = dpr;
                            else r = (spr << 8) / (255 - (dpr == 255 ? 254 : dpr));
                            if (dpg == 255) g = dpg;
                            else g = (spg << 8) / (255 - (dpg == 255 ? 254 : dpg));
                            if (dpb == 255) b = dpb;
                            else b = (spb << 8) / (255 - (dpb == 255 ? 254 : dpb));
                            if (r > 255) r = 255;
                            if (g > 255) g = 255;
                            if (b > 255) b = 255;
                        } break;
                    // A destination of 0 stays 0; otherwise the result is 255 minus (255 -
                    // s)·256/d, floored at 0; for example, s=128 and d=200 give 255 - 32512/200 =
                    // 255 - 162 = 93.
                    case BlendMode.ColorBurn: {
                            if (dpr == 0) r = dpr;
                            else r = 255 - ((255 - spr) << 8) / (dpr > 0 ? dpr : 1);
                            if (dpg == 0) g = dpg;
                            else g = 255 - ((255 - spg) << 8) / (dpg > 0 ? dpg : 1);
                            if (dpb == 0) b = dpb;
                            else b = 255 - ((255 - spb) << 8) / (dpb > 0 ? dpb : 1);
                            if (r < 0) r = 0;
                            if (g < 0) g = 0;
                            if (b < 0) b = 0;
                        } break;
                    // Each channel takes the larger of the two values; Darken below does the same
                    // with the smaller.
                    case BlendMode.Lighten: {
                            if (dpr < spr) r = spr;
                            else r = dpr;
                            if (dpg < spg) g = spg;
                            else g = dpg;
                            if (dpb < spb) b = spb;
                            else b = dpb;
                        } break;
                    case BlendMode.Darken: {
                            if (dpr > spr) r = spr;
                            else r = dpr;
                            if (dpg > spg) g = spg;
                            else g = dpg;
                            if (dpb > spb) b = spb;
                            else b = dpb;
                        } break;
                    // The source is squared and divided by the destination's headroom, 255 - d,
                    // then clamped to 255, while a destination of 255 is kept; for example, s=100
                    // and d=155 give 10000/100 = 100.
                    case BlendMode.Reflect: {
                            if (dpr == 255) r = dpr;
                            else r = (spr * spr) / (255 - (dpr == 255 ? 254 : dpr));
                            if (dpg == 255) g = dpg;
                            else g = (spg * spg) / (255 - (dpg == 255 ? 254 : dpg));
                            if (dpb == 255) b = dpb;
                            else b = (spb * spb) / (255 - (dpb == 255 ? 254 : dpb));
                            if (r > 255) r = 255;
                            if (g > 255) g = 255;
                            if (b > 255) b = 255;
                        } break;
                    // This is Reflect with the roles swapped: the destination is squared over the
                    // source's headroom, and a source of 255 is kept.
                    case BlendMode.Glow: {
                            if (spr == 255) r = spr;
                            else r = (dpr * dpr) / (255 - (spr == 255 ? 254 : spr));
                            if (spg == 255) g = spg;
                            else g = (dpg * dpg) / (255 - (spg == 255 ? 254 : spg));
                            if (spb == 255) b = spb;
                            else b = (dpb * dpb) / (255 - (spb == 255 ? 254 : spb));
                            if (r > 255) r = 255;
                            if (g > 255) g = 255;
                            if (b > 255) b = 255;
                        } break;
                    case BlendMode.SoftLight: {
                            // Soft light lightens or darkens the destination by the source:
                            // (255 - 2s)·d²/255 + 2s·d, over 255; a mid-grey source about keeps d.
                            r = ((255 - 2 * spr) * dpr * dpr / 255 + 2 * spr * dpr) / 255;
                            g = ((255 - 2 * spg) * dpg * dpg / 255 + 2 * spg * dpg) / 255;
                            b = ((255 - 2 * spb) * dpb * dpb / 255 + 2 * spb * dpb) / 255;
                        } break;
                    // Any other mode value passes the destination channels through, as Normal
                    // does.
                    default: {
                            r = dpr;
                            g = dpg;
                            b = dpb;
                        } break;
                }
                // The raw source is weighted by antimix and the mode result by mix, and the sum is
                // shifted right by 8 below, which divides it by 256; with mix 127, source 200 and
                // result 100 give 200·128 + 100·127 = 38300, and 38300 >> 8 = 149.
                r = (spr * antimix + r * mix);
                g = (spg * antimix + g * mix);
                b = (spb * antimix + b * mix);
                destination.SetPixel(i,
                    (byte)(r >> 8),
                    (byte)(g >> 8),
                    (byte)(b >> 8)
                    );
            }
            #endregion
            // The destination instance itself is returned after being changed in place.
            return destination;
        }
        /// <summary>
        /// Gets or sets the degree to which the source image is blended with the destination image.
        /// </summary>
        public float Mixture {
            get { return mixture; }
            set { mixture = value; }
        }
        /// <summary>
        /// Gets or sets the blending mode to use.
        /// </summary>
        public BlendMode Mode {
            get { return mode; }
            set { mode = value; }
        }
    }
}
