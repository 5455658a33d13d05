using System.Drawing;

namespace Valrozo.Imaging.Processing
{
    /// <summary>
    /// Tint colours used as the end colours of preset gradients.
    /// </summary>
    internal static class TintColors
    {
        /// <summary>
        /// The common sepia tone, RGB (112, 66, 20).
        /// </summary>
        public static Color Sepia
        {
            get { return Color.FromArgb(112, 66, 20); }
        }
    }
}
