/*
 * Abstract source of grey-level pixels that callers Lock before reading and Unlock after.
 * GetRow(x) yields column x, and GetColumn(y) yields row y.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

internal abstract class PixelReader : IDisposable {
  internal abstract int[] GetRow(int x);

  internal abstract int GetPixel(int x, int y);

  internal abstract int[] GetColumn(int y);

  internal abstract void Lock();

  internal abstract void Unlock();

  [SpecialName]
  internal abstract int GetHeight();

  [SpecialName]
  internal abstract int GetWidth();

  public abstract void Dispose();
}
