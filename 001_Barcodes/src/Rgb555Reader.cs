/*
 * Reads 16-bit pixels at two bytes apiece and uses the upper byte of each word, 0–255, as the grey
 * level. GetRow steps by Stride down a column, and GetColumn steps two bytes along a row.
 */
using System;
using System.Drawing;

internal sealed class Rgb555Reader : BitmapPixelReader {
  internal Rgb555Reader(Bitmap bitmap) : base(bitmap) {
  }

  internal override unsafe int[] GetRow(int x) {
    IntPtr pointer = (IntPtr)this.ScanAddress + (x << 1);
    int count = base.GetHeight();
    int index = 0;
    while (index < count) {
      int pixel = *(ushort*)(void*)pointer;
      // Shifting right by 8 keeps bits 8–15, so 0x7FFF gives 127 and 0x1234 gives 0x12.
      this.RowBuffer[index] = pixel >> 8;
      pointer += this.Stride;
      index++;
    }
    return this.RowBuffer;
  }

  internal override unsafe int GetPixel(int x, int y) {
    IntPtr pointer = (IntPtr)this.ScanAddress + y * this.Stride + (x << 1);
    int pixel = *(ushort*)(void*)pointer;
    return pixel >> 8;
  }

  internal override unsafe int[] GetColumn(int y) {
    IntPtr pointer = (IntPtr)this.ScanAddress + y * this.Stride;
    int count = base.GetWidth();
    int index = 0;
    while (index < count) {
      int pixel = *(ushort*)(void*)pointer;
      this.ColumnBuffer[index] = pixel >> 8;
      pointer += 2;
      index++;
    }
    return this.ColumnBuffer;
  }
}
