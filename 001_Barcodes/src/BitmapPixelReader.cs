/*
 * Adapts a GDI+ Bitmap to the PixelReader contract. Lock pins the pixels read-only and records
 * their start address and stride, subclasses read grey levels from that address, and Unlock
 * releases them. The base GetRow and GetColumn fall back to calling GetPixel once per pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

internal abstract class BitmapPixelReader : PixelReader {
  internal Bitmap Bitmap;

  internal BitmapData LockedData;

  /// <summary>
  /// Sized to the height. GetRow overwrites and returns this same array on every call, so a caller
  /// that keeps a result must copy it.
  /// </summary>
  internal int[] RowBuffer;

  internal long ScanAddress;

  internal int[] ColumnBuffer;

  internal int Stride;

  private IntPtr scanPointer;
  internal unsafe BitmapPixelReader(Bitmap bitmap) {
    this.Bitmap = bitmap;
    this.RowBuffer = new int[this.GetHeight()];
    this.ColumnBuffer = new int[this.GetWidth()];
  }

  internal override int[] GetRow(int x) {
    int count = this.GetHeight();
    int index = 0;
    while (index < count) {
      this.RowBuffer[index] = this.GetPixel(x, index);
      index++;
    }
    return this.RowBuffer;
  }

  internal override int[] GetColumn(int y) {
    int count = this.GetWidth();
    int index = 0;
    while (index < count) {
      this.ColumnBuffer[index] = this.GetPixel(index, y);
      index++;
    }
    return this.ColumnBuffer;
  }

  /// <summary>
  /// Must run before any pixel read, since subclasses address memory from the ScanAddress and
  /// Stride set here.
  /// </summary>
  internal override unsafe void Lock() {
    this.LockedData = this.Bitmap.LockBits(new Rectangle(0, 0, this.Bitmap.Width, this.Bitmap.Height), ImageLockMode.ReadOnly, this.Bitmap.PixelFormat);
    this.scanPointer = this.LockedData.Scan0;
    this.Stride = this.LockedData.Stride;
    this.ScanAddress = (long)(void*)this.scanPointer;
  }

  internal override void Unlock() {
    this.Bitmap.UnlockBits(this.LockedData);
  }

  [SpecialName]
  internal override int GetHeight() {
    return this.Bitmap.Height;
  }

  [SpecialName]
  internal override int GetWidth() {
    return this.Bitmap.Width;
  }

  public override void Dispose() {
    if (this.Bitmap != null) {
      this.Bitmap.Dispose();
      this.Bitmap = null;
    }
  }
}
