/*
 * Turns a 32-bit ARGB bitmap into gray levels by averaging the first three bytes of each 4-byte
 * pixel and ignoring the fourth. GetRow walks down the image at horizontal position index, and
 * GetColumn walks along scanline index.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Valrozo.Barcodes;

/// <summary>
/// Accessor for 32BPP images, represented by <see cref="PixelFormat.Format32bppArgb"/> pixels.
/// </summary>
internal sealed class Argb32GrayReader : BitmapPixelReader
{
	/// <summary>
	/// Transposed image.
	/// </summary>
	private int[,] transposed;

	/// <inheritdoc />
	/// <param name="bitmap">Source picture.</param>
	internal Argb32GrayReader(System.Drawing.Bitmap bitmap)
		: base(bitmap)
	{
		transposed = new int[bitmap.Width, bitmap.Height];
	}

	/// <inheritdoc />
	internal unsafe override int[] GetRow(int index)
	{
		int count = GetHeight();
		// Each pixel takes 4 bytes, so index << 2 is its byte offset: 12 for index 3.
		byte* ptr = (byte*)(ScanAddress + (index << 2));
		int i = 0;
		while (i < count)
		{
			int first = *ptr;
			int second = *(ptr + 1);
			int third = *(ptr + 2);
			// Integer division truncates, so bytes 10, 20 and 31 give 61 / 3 = 20.
			RowBuffer[i] = (first + second + third) / 3;
			ptr += Stride;
			i++;
		}
		// The inherited RowBuffer field is returned rather than a new array, so the next GetRow
		// call refills it.
		return RowBuffer;
	}

	/// <inheritdoc />
	internal unsafe override int GetPixel(int x, int y)
	{
		byte* ptr = (byte*)(ScanAddress + y * Stride + (x << 2));
		int first = *ptr++;
		int second = *ptr++;
		int third = *ptr;
		return (first + second + third) / 3;
	}

	/// <inheritdoc />
	internal unsafe override int[] GetColumn(int index)
	{
		int count = GetWidth();
		byte* ptr = (byte*)(ScanAddress + index * Stride);
		int i = 0;
		while (i < count)
		{
			int first = *ptr++;
			int second = *ptr++;
			int third = *ptr++;
			// Skips the fourth byte so the next read starts on the next pixel.
			ptr++;
			ColumnBuffer[i] = (first + second + third) / 3;
			i++;
		}
		return ColumnBuffer;
	}
}
