/*
 * Reads 16-bit 5-6-5 bitmaps at two bytes per pixel and returns the average of the three channels
 * as grey. GetRow walks a column by Stride, GetColumn walks a row two bytes at a time, and
 * GetPixel addresses one pixel directly.
 */
using System;
using System.Drawing;

internal sealed class Rgb565Reader : BitmapPixelReader {
  internal Rgb565Reader(Bitmap bitmap) : base(bitmap) {
  }

  internal override unsafe int[] GetRow(int x) {
    IntPtr pointer = (IntPtr)this.ScanAddress + (x << 1);
    int count = base.GetHeight();
    int index = 0;
    while (index < count) {
      int pixel = *(ushort*)(void*)pointer;
      int blue = (pixel & 31) << 3;
      pixel >>= 5;
      // Green has six bits, so it shifts left by 2 to span 0–252, while the 5-bit channels span
      // 0–248. For example, 0xFFFF gives (248+252+248)/3 = 249.
      int green = (pixel & 63) << 2;
      pixel >>= 6;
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
    int green = (pixel & 63) << 2;
    pixel >>= 6;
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
      int green = (pixel & 63) << 2;
      pixel >>= 6;
      int red = (pixel & 31) << 3;
      this.ColumnBuffer[index] = (blue + green + red) / 3;
      index++;
      pointer += 2;
    }
    return this.ColumnBuffer;
  }
}
