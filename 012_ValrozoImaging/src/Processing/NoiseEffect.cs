/*
 * Adds random per-channel offsets, scaled by Intensity, to each source pixel and clamps each
 * channel to 0 to 255. With UseCache set, one offset per channel per pixel index is generated and
 * kept across calls, so repeated calls with the same pixel count give the same noise pattern.
 * Otherwise fresh values are drawn for each channel of each pixel. Apply does its work under a
 * lock, so the shared cache and random generator are used by one call at a time.
 */
using System;

namespace Valrozo.Imaging.Processing
{
    public class NoiseEffect : RasterImageFilter
    {
        #region Fields

        private readonly object _lock = new object();

        private readonly Random _rand;

        /// <summary>
        /// Rows 0, 1 and 2 hold red, green and blue offsets, one column per pixel index; null means
        /// no pattern is cached.
        /// </summary>
        private int[,] _cache = null;

        #endregion

        #region Initialize

        public NoiseEffect()
        {
            this.Intensity = 0.1f;
            this._rand = new Random();
            this._cache = null;
            this.UseCache = true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The next Apply with UseCache set then builds a new pattern.
        /// </summary>
        public void ClearCache()
        {
            this._cache = null;
        }

        public override RasterImage Apply(RasterImage destination, RasterImage source)
        {
            var color = new PixelColor(0);
            var length = source.PixelsLength > destination.PixelsLength ? destination.PixelsLength : source.PixelsLength;
            // Intensity becomes a 15-bit fixed-point multiplier: the default 0.1 gives 3276, and
            // zero skips the noise so pixels are copied.
            var f = (int)(this.Intensity * 32768f);
            var useCache = this.UseCache;
            lock (_lock)
            {
                if (!useCache)
                {
                    this._cache = null;
                }
                else if (this._cache == null || this._cache.GetUpperBound(1) + 1 != length)
                {
                    // The cache is rebuilt when missing or when its width, GetUpperBound(1) + 1,
                    // differs from the pixel count.
                    this._cache = new int[3, length];
                    for (int i = 0; i < length; i++)
                    {
                        // Offsets run from -255 to 254, since the upper bound of Next is
                        // exclusive.
                        this._cache[0, i] = this._rand.Next(-255, 255);
                        this._cache[1, i] = this._rand.Next(-255, 255);
                        this._cache[2, i] = this._rand.Next(-255, 255);
                    }
                }
                for (int i = 0; i < length; i++)
                {
                    color.Load(source.GetPixel(i));
                    var r = color.GetRed();
                    var g = color.GetGreen();
                    var b = color.GetBlue();
                    if (f != 0)
                    {
                        int dr, dg, db;
                        if (useCache)
                        {
                            dr = this._cache[0, i] * f;
                            dg = this._cache[1, i] * f;
                            db = this._cache[2, i] * f;
                        }
                        else
                        {
                            dr = this._rand.Next(-255, 255) * f;
                            dg = this._rand.Next(-255, 255) * f;
                            db = this._rand.Next(-255, 255) * f;
                        }
                        // An offset of 200 at intensity 0.1 gives 200 * 3276 = 655200, which
                        // shifts right 15 bits to 19.
                        int k = r + (dr >> 15);
                        int l = g + (dg >> 15);
                        int m = b + (db >> 15);
                        k = k < 0 ? 0 : (k > 255 ? 255 : k);
                        l = l < 0 ? 0 : (l > 255 ? 255 : l);
                        m = m < 0 ? 0 : (m > 255 ? 255 : m);
                        r = (byte)k;
                        g = (byte)l;
                        b = (byte)m;
                    }
                    destination.SetPixel(i, r, g, b);
                }
            }
            return destination;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets or sets the randomization intensity factor.
        /// </summary>
        public float Intensity { get; set; }

        public bool UseCache { get; set; }

        #endregion
    }
}
