/*
 * Reads an 8-bit indexed bitmap with one byte per pixel, each byte a palette index mapped through
 * a brightness table built once in the constructor. GetRow steps down by Stride at horizontal
 * position index, and GetColumn reads consecutive bytes of scanline index.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Valrozo.Barcodes;

/// <summary>
/// Accessor for a particular grayscale type image (8BPP).
/// </summary>
internal sealed class Indexed8BitReader : BitmapPixelReader
{
	/// <summary>
	/// Color brightness values.
	/// </summary>
	private int[] brightness;

	/// <inheritdoc />
	/// <param name="bitmap">Source picture.</param>
	internal Indexed8BitReader(System.Drawing.Bitmap bitmap)
		: base(bitmap)
	{
		Color[] entries = bitmap.Palette.Entries;
		int num = entries.Length;
		brightness = new int[num];
		int i = 0;
		while (i < num)
		{
			// Scaling the 0–1 brightness by 255 and truncating maps full white to 255 and a
			// brightness of 0.5 to 127.
			brightness[i] = (int)(entries[i].GetBrightness() * 255f);
			i++;
		}
	}

	/// <inheritdoc />
	internal unsafe override int[] GetRow(int index)
	{
		int count = GetHeight();
		byte* ptr = (byte*)(ScanAddress + index);
		int i = 0;
		while (i < count)
		{
			RowBuffer[i] = brightness[*ptr];
			// Stride, not width, is the distance between scanlines, because scanlines may be
			// padded.
			ptr += Stride;
			i++;
		}
		return RowBuffer;
	}

	/// <inheritdoc />
	internal unsafe override int GetPixel(int x, int y)
	{
		byte* ptr = (byte*)(ScanAddress + y * Stride + x);
		return brightness[*ptr];
	}

	/// <inheritdoc />
	internal unsafe override int[] GetColumn(int index)
	{
		int count = GetWidth();
		byte* ptr = (byte*)(ScanAddress + index * Stride);
		int i = 0;
		while (i < count)
		{
			ColumnBuffer[i] = brightness[*ptr++];
			i++;
		}
		return ColumnBuffer;
	}
}
