/*
 * Reads 16-bit 5-5-5 bitmaps at two bytes per pixel and returns each pixel's grey level as the
 * plain average of its three channels. GetRow steps by Stride down a column, GetColumn steps two
 * bytes along a row, and GetPixel addresses one pixel directly.
 */
using System;
using System.Drawing;

internal sealed class Rgb555AverageReader : BitmapPixelReader {
  internal Rgb555AverageReader(Bitmap bitmap) : base(bitmap) {
  }

  internal override unsafe int[] GetRow(int x) {
    IntPtr pointer = (IntPtr)this.ScanAddress + (x << 1);
    int count = base.GetHeight();
    int index = 0;
    while (index < count) {
      int pixel = *(ushort*)(void*)pointer;
      // Each 5-bit field is shifted left by 3 to span 0–248. For example, 0x7FFF gives 248 for
      // every channel and an average of 248.
      int blue = (pixel & 31) << 3;
      pixel >>= 5;
      int green = (pixel & 31) << 3;
      pixel >>= 5;
      int red = (pixel & 31) << 3;
      this.RowBuffer[index] = (blue + green + red) / 3;
      pointer += this.Stride;
      index++;
    }
    return this.RowBuffer;
  }

  internal override unsafe int GetPixel(int x, int y) {
    IntPtr pointer = (IntPtr)this.ScanAddress + y * this.Stride + (x << 1);
    int pixel = *(ushort*)(void*)pointer;
    int blue = (pixel & 31) << 3;
    pixel >>= 5;
    int green = (pixel & 31) << 3;
    pixel >>= 5;
    int red = (pixel & 31) << 3;
    return (blue + green + red) / 3;
  }

  internal override unsafe int[] GetColumn(int y) {
    IntPtr pointer = (IntPtr)this.ScanAddress + y * this.Stride;
    int count = base.GetWidth();
    int index = 0;
    while (index < count) {
      int pixel = *(ushort*)(void*)pointer;
      int blue = (pixel & 31) << 3;
      pixel >>= 5;
      int green = (pixel & 31) << 3;
      pixel >>= 5;
      int red = (pixel & 31) << 3;
      this.ColumnBuffer[index] = (blue + green + red) / 3;
      index++;
      pointer += 2;
    }
    return this.ColumnBuffer;
  }
}
