/*
 * Reads one-bit-per-pixel indexed bitmaps and turns each bit into the brightness of palette entry
 * 0 or 1, scaled to 0–255. The constructor builds a table keyed by byte value and bit position, so
 * each pixel read is one byte fetch and one lookup.
 */
using System;
using System.Drawing;

internal sealed class IndexedBitReader : BitmapPixelReader {
  private byte[] bitMasks;

  private int[] bitLookup;

  private int[] paletteLevels;
  internal IndexedBitReader(Bitmap bitmap) : base(bitmap) {
    Color[] entries = bitmap.Palette.Entries;
    int entryCount = entries.Length;
    this.paletteLevels = new int[entryCount];
    for (int i = 0; i < entryCount; i++) {
      this.paletteLevels[i] = (int)(entries[i].GetBrightness() * 255f);
    }
    // The masks run from 128 down to 1, so bit position 0 is the most significant bit of the byte.
    this.bitMasks = new byte[8];
    byte mask = 128;
    for (int i = 0; i < 8; i++) {
      this.bitMasks[i] = mask;
      mask /= 2;
    }
    this.bitLookup = new int[256 * 8];
    for (int value = 0; value < 256; value++) {
      for (int bit = 0; bit < 8; bit++) {
        // The key is value*8+bit. For example, byte 0x80 at bit 0 is set and gives
        // paletteLevels[1], while at bit 1 it is clear and gives paletteLevels[0]. This needs at
        // least two palette entries.
        this.bitLookup[value << 3 | bit] = this.paletteLevels[(value & this.bitMasks[bit & 7]) == 0 ? 0 : 1];
      }
    }
  }

  internal override unsafe int[] GetRow(int x) {
    IntPtr pointer = (IntPtr)this.ScanAddress + (x >> 3);
    int bit = x & 7;
    int count = base.GetHeight();
    int index = 0;
    while (index < count) {
      base.RowBuffer[index] = this.bitLookup[*(byte*)(void*)pointer << 3 | bit];
      pointer += this.Stride;
      index++;
    }
    return base.RowBuffer;
  }

  internal override unsafe int GetPixel(int x, int y) {
    IntPtr pointer = (IntPtr)this.ScanAddress + y * this.Stride + (x >> 3);
    return this.bitLookup[*(byte*)(void*)pointer << 3 | x & 7];
  }

  internal override unsafe int[] GetColumn(int y) {
    byte* pointer = (byte*)(void*)((IntPtr)this.ScanAddress + y * this.Stride);
    int count = base.GetWidth();
    int index;
    for (index = 0; index < count; index++) {
      this.ColumnBuffer[index] = this.bitLookup[pointer[index >> 3] << 3 | index & 7];
    }
    return this.ColumnBuffer;
  }
}
