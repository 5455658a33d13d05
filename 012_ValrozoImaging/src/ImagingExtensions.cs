using System;
using System.Drawing;

namespace Valrozo.Imaging
{
    /// <summary>
    /// Small helpers used by the bitmap transformations.
    /// </summary>
    internal static class ImagingExtensions
    {
        /// <summary>
        /// True only for an exact zero, i.e. when the magnitude is below <see cref="float.Epsilon"/>.
        /// </summary>
        public static bool IsZero(this float value)
        {
            return Math.Abs(value) < float.Epsilon;
        }

        /// <summary>
        /// Maps a flip mode to the GDI+ flip without rotation.
        /// </summary>
        public static RotateFlipType ToDrawingRotateFlipType(this FlipMode mode)
        {
            return mode == FlipMode.Horizontal ? RotateFlipType.RotateNoneFlipX : RotateFlipType.RotateNoneFlipY;
        }
    }
}
