using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// Gray levels of 48 bpp RGB pixels: the mean of the three 16-bit channels, scaled to 0..255.
/// </summary>
internal class RgbPixelSource : BitmapPixelReader
{
    private readonly int pixelSize;

    internal RgbPixelSource(Bitmap bitmap)
        : this(bitmap, 6)
    {
    }

    protected RgbPixelSource(Bitmap bitmap, int pixelSize)
        : base(bitmap)
    {
        this.pixelSize = pixelSize;
    }

    internal override int GetPixel(int x, int y)
    {
        System.IntPtr pixel = LockedData.Scan0 + y * Stride + x * pixelSize;
        int sum = (ushort)Marshal.ReadInt16(pixel) + (ushort)Marshal.ReadInt16(pixel, 2) + (ushort)Marshal.ReadInt16(pixel, 4);
        return sum / 3 >> 8;
    }
}

/// <summary>
/// Gray levels of 64 bpp ARGB pixels: the mean of the three 16-bit colour channels, scaled to
/// 0..255; alpha is ignored.
/// </summary>
internal sealed class Argb64PixelSource : RgbPixelSource
{
    internal Argb64PixelSource(Bitmap bitmap)
        : base(bitmap, 8)
    {
    }
}
