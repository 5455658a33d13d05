/*
 * Reads a 4-bit indexed bitmap, where each byte packs two pixels, and maps every palette index to
 * a 0–255 brightness built once in the constructor. GetRow walks down the image at horizontal
 * position index, and GetColumn walks along scanline index. All three readers pick the nibble from
 * the pixel's x parity.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Valrozo.Barcodes;

/// <summary>
/// Accessor for a particular grayscale type image (4BPP).
/// </summary>
internal sealed class Indexed4BitReader : BitmapPixelReader
{
	/// <summary>
	/// Color brightness values.
	/// </summary>
	private int[] brightness;

	/// <inheritdoc />
	/// <param name="bitmap">Source picture.</param>
	internal Indexed4BitReader(System.Drawing.Bitmap bitmap)
		: base(bitmap)
	{
		Color[] entries = bitmap.Palette.Entries;
		int num = entries.Length;
		brightness = new int[num];
		int i = 0;
		while (i < num)
		{
			// GetBrightness gives a value from 0 to 1; scaling by 255 and casting truncates, so
			// 0.5 becomes 127.
			brightness[i] = (int)(entries[i].GetBrightness() * 255f);
			i++;
		}
	}

	/// <inheritdoc />
	internal unsafe override int[] GetRow(int index)
	{
		int count = GetHeight();
		// Two pixels share a byte, so x = index lies in byte index >> 1: byte 2 for index 5.
		byte* ptr = (byte*)(ScanAddress + (index >> 1));
		// The even pixel of each pair is in the high nibble, the odd one in the low nibble.
		bool highNibble = (index & 1) == 0;
		int i = 0;
		while (i < count)
		{
			byte value = *ptr;
			int level;
			if (highNibble)
			{
				level = value >> 4;
			}
			else
			{
				level = value & 0xF;
			}
			RowBuffer[i] = brightness[level];
			ptr += Stride;
			i++;
		}
		return RowBuffer;
	}

	/// <inheritdoc />
	internal unsafe override int GetPixel(int x, int y)
	{
		byte value = *(byte*)(ScanAddress + y * Stride + (x >> 1));
		int level;
		if ((x & 1) != 0)
		{
			level = value & 0xF;
		}
		else
		{
			level = value >> 4;
		}
		return brightness[level];
	}

	/// <inheritdoc />
	internal unsafe override int[] GetColumn(int index)
	{
		int count = GetWidth();
		byte* ptr = (byte*)(ScanAddress + index * Stride);
		int i = 0;
		while (i < count)
		{
			// Pixel i is in byte i >> 1, and the low nibble is taken when i is odd: i = 3 reads
			// the low nibble of byte 1.
			byte value = ptr[i >> 1];
			int level;
			if ((i & 1) != 0)
			{
				level = value & 0xF;
			}
			else
			{
				level = value >> 4;
			}
			ColumnBuffer[i] = brightness[level];
			i++;
		}
		return ColumnBuffer;
	}
}
