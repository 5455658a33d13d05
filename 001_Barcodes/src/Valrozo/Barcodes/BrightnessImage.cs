/*
 * Reads pixels as HSL brightness scaled to 0 to 255 and truncated, so white gives 255 and pure red
 * gives 127; all three read methods compute the same value.
 */
using System.Drawing;

namespace Valrozo.Barcodes
{
    internal sealed class BrightnessImage : BitmapPixelReader
    {
        internal BrightnessImage(Bitmap image)
            : base(image) { }

        internal override int GetPixel(int x, int y)
        {
            return (int)(base.Bitmap.GetPixel(x, y).GetBrightness() * 255f);
        }
        internal int SampleBrightness(int x, int y)
        {
            return (int)(base.Bitmap.GetPixel(x, y).GetBrightness() * 255f);
        }
        internal int MeasureBrightness(int x, int y)
        {
            return (int)(base.Bitmap.GetPixel(x, y).GetBrightness() * 255f);
        }
        /// <summary>
        /// Lock and Unlock do nothing here.
        /// </summary>
        internal override void Lock() { }
        internal override void Unlock() { }
    }
}
