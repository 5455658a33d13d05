/*
 * Wraps a System.Drawing Bitmap in a raster image whose pixel reads and writes all go straight to
 * that bitmap. Pixels can be addressed by (x, y) or by one row-major index, which is split into
 * column and row by the image width. PixelsLength gives the valid index range. The wrapper owns
 * its bitmap: Dispose releases it, and Clone makes a separate bitmap that must be disposed on its
 * own.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Valrozo.Imaging
{
  public class RasterImage : IRasterImage, IDisposable
  {

    public RasterImage()
    {
      this.Bitmap = new Bitmap(1, 1);
    }

    public RasterImage(int width, int height)
    {
      this.Bitmap = new Bitmap(width, height);
    }

    /// <summary>
    /// Keeps the caller's Bitmap reference rather than a copy, so disposing this image also
    /// disposes that bitmap.
    /// </summary>
    public RasterImage(Bitmap bmp)
    {
      this.Bitmap = bmp;
    }

    internal void ReplaceBitmap(Bitmap bmp)
    {
      this.Bitmap = bmp;
    }

    public void SetPixel(int x, int y, Color color)
    {
      this.Bitmap.SetPixel(x, y, color);
    }

    public Color GetPixel(int x, int y)
    {
      return this.Bitmap.GetPixel(x, y);
    }

    public int Width
    {
      get { return this.Bitmap.Width; }
    }

    public int Height
    {
      get { return this.Bitmap.Height; }
    }

    public RasterImage Clone()
    {
      // The copy has its own pixel storage, so writes to the clone leave this image unchanged.
      var b = (Bitmap)this.Bitmap.Clone();
      return new RasterImage(b);
    }

    /// <summary>
    /// The length of bitmap's pixels array.
    /// </summary>
    public int PixelsLength
    {
      // A 4x3 bitmap gives 12, so row-major indices run from 0 to 11.
      get { return this.Bitmap.Width * this.Bitmap.Height; }
    }

    /// <summary>
    /// Please call this method after using the image.
    /// </summary>
    public void Dispose()
    {
      this.Bitmap.Dispose();
    }

    public void SetPixel(int index, byte r, byte g, byte b)
    {
      // The index is split by the width, so in an image 4 wide, index 9 becomes x = 9 % 4 = 1 and
      // y = 9 / 4 = 2.
      this.Bitmap.SetPixel(index % this.Width, index / this.Width, Color.FromArgb(r, g, b));
    }

    public void SetPixel(int i, Color color)
    {
      this.Bitmap.SetPixel(i % this.Width, i / this.Width, color);
    }

    public int GetPixel(int i)
    {
      // Returns the colour packed as one ARGB integer instead of a Color.
      return this.Bitmap.GetPixel(i % this.Width, i / this.Width).ToArgb();
    }

    #region Fields

    Bitmap Bitmap = null;
    public System.Drawing.Bitmap _Bitmap
    {
      get { return Bitmap; }
      private set { Bitmap = value; }
    }

    #endregion

    public void SetPixel(int x, int y, byte r, byte g, byte b)
    {
      // Color.FromArgb with three components sets alpha to 255, so the written pixel is always
      // fully opaque.
      this.Bitmap.SetPixel(x, y, Color.FromArgb(r, g, b));
    }

  }
}
