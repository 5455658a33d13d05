/*
 * Decodes LZW-coded bytes in the PDF style, with codes from 9 to 12 bits read most significant bit
 * first, 256 as the clear code and 257 as the end marker. CompressStream, CompressBytes and
 * CompressText each gather their input into a byte array and hand it to DecodeInto. DecodeInto
 * pulls codes through ReadCode, writes each looked-up string to the output, and grows the table
 * through AddEntry. The input, bit buffer, code width, table and next free code are instance
 * fields that each DecodeInto call resets, so concurrent calls on one instance would share them.
 */
using System;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Pdf
{
	internal class LzwCodec : ICodec
	{
		/// <summary>
		/// Stores the entry in the next free slot and stops adding once the slot would pass 4095.
		/// After adding code 510, nextCode is 511, so the following code is read as 10 bits, one
		/// code before 9 bits would run out.
		/// </summary>
		private void AddEntry(byte[] entry)
		{
			if (this.nextCode > this.masks[this.masks.Length - 1])
			{
				return;
			}
			this.table[this.nextCode++] = entry;
			int num = this.nextCode;
			if (num == 511)
			{
				this.codeWidth = 10;
				return;
			}
			if (num == 1023)
			{
				this.codeWidth = 11;
				return;
			}
			if (num != 2047)
			{
				return;
			}
			this.codeWidth = 12;
		}

		/// <summary>
		/// Builds the prefix plus one byte before storing it.
		/// </summary>
		private void AddEntry(byte[] prefix, byte last)
		{
			int num = prefix.Length;
			byte[] array = new byte[num + 1];
			Array.Copy(prefix, 0, array, 0, num);
			array[num] = last;
			this.AddEntry(array);
		}

		public byte[] DecompressBytes(byte[] data)
		{
			return null;
		}

		byte[] ICodec.DecompressBytes(byte[] data)
		{
			return this.DecompressBytes(data);
		}

		public Stream DecompressStream(Stream data)
		{
			return null;
		}

		Stream ICodec.DecompressStream(Stream data)
		{
			return this.DecompressStream(data);
		}

		public byte[] DecompressText(string data)
		{
			return null;
		}

		byte[] ICodec.DecompressText(string data)
		{
			return this.DecompressText(data);
		}

		public Stream CompressStream(Stream data)
		{
			// Rewinds the stream and reads all of it with one Read call into an array of its
			// length.
			MemoryStream memoryStream = new MemoryStream();
			byte[] array = new byte[data.Length];
			data.Position = 0L;
			data.Read(array, 0, (int)data.Length);
			this.DecodeInto(array, memoryStream);
			return memoryStream;
		}

		Stream ICodec.CompressStream(Stream data)
		{
			return this.CompressStream(data);
		}

		public byte[] CompressBytes(byte[] data)
		{
			MemoryStream memoryStream = new MemoryStream();
			this.DecodeInto(data, memoryStream);
			byte[] array = new byte[memoryStream.Length];
			memoryStream.Position = 0L;
			// Empty output returns an empty array without reading.
			if (memoryStream.Length > 0L)
			{
				memoryStream.Read(array, 0, (int)memoryStream.Length);
			}
			return array;
		}

		byte[] ICodec.CompressBytes(byte[] data)
		{
			return this.CompressBytes(data);
		}

		public byte[] CompressText(string data)
		{
			// The string's UTF-8 bytes are what gets passed to DecodeInto.
			byte[] bytes = Encoding.UTF8.GetBytes(data);
			MemoryStream memoryStream = new MemoryStream();
			this.DecodeInto(bytes, memoryStream);
			byte[] array = new byte[memoryStream.Length];
			memoryStream.Position = 0L;
			memoryStream.Read(array, 0, (int)memoryStream.Length);
			return array;
		}

		byte[] ICodec.CompressText(string data)
		{
			return this.CompressText(data);
		}

		public void DecodeInto(byte[] inputData, Stream outputData)
		{
			if (outputData == null)
			{
				throw new ArgumentNullException("outputData");
			}
			if (inputData == null)
			{
				throw new ArgumentNullException("inputData");
			}
			this.input = inputData;
			this.output = outputData;
			this.inputPosition = 0;
			this.bitBuffer = 0;
			this.bitCount = 0;
			this.codeWidth = 9;
			this.ResetTable();
			int num2;
			// num2 holds the previous code, and -1 means no previous string exists yet.
			int num = num2 = -1;
			while ((num = this.ReadCode()) != LzwCodec.EndOfData)
			{
				if (num == 256)
				{
					this.ResetTable();
					num = this.ReadCode();
					// Right after a reset only codes 0 to 255 are filled, so any other code ends
					// decoding here.
					if (num == LzwCodec.EndOfData || this.table[num] == null)
					{
						break;
					}
					this.Write(this.table[num]);
					num2 = num;
				}
				else
				{
					if (num < this.nextCode)
					{
						byte[] array = this.table[num];
						this.Write(array);
						if (num2 >= 0)
						{
							// The new entry is the previous string plus the first byte of the
							// string just written.
							this.AddEntry(this.table[num2], array[0]);
						}
					}
					else
					{
						// A code above the next free slot, or one with no previous string, cannot be
						// decoded, so decoding stops quietly and keeps the output written so far.
						if (num > this.nextCode || num2 < 0)
						{
							break;
						}
						// The code is exactly nextCode, so its string is the previous string plus
						// its own first byte. For example, a previous string "ab" gives "aba".
						byte[] array2 = this.table[num2];
						array2 = this.Append(array2, array2[0]);
						this.Write(array2);
						this.AddEntry(array2);
					}
					num2 = num;
				}
			}
		}

		private void ResetTable()
		{
			// Codes 256 and 257 stay null, so they never decode as strings.
			this.table = new byte[8192][];
			for (int i = 0; i < 256; i++)
			{
				this.table[i] = new byte[]
				{
					(byte)i
				};
			}
			this.nextCode = LzwCodec.FirstFreeCode;
			this.codeWidth = 9;
		}

		private int ReadCode()
		{
			if (this.inputPosition >= this.input.Length)
			{
				return LzwCodec.EndOfData;
			}
			// Bits collect at the low end of bitBuffer, and older bits shift out of the int. At
			// most 27 bits are pending, so the masked code stays intact.
			this.bitBuffer = (this.bitBuffer << 8 | (int)(this.input[this.inputPosition++]));
			this.bitCount += 8;
			if (this.bitCount < this.codeWidth)
			{
				// An incomplete trailing code is dropped as end of data.
				if (this.inputPosition >= this.input.Length)
				{
					return LzwCodec.EndOfData;
				}
				this.bitBuffer = (this.bitBuffer << 8 | (int)(this.input[this.inputPosition++]));
				this.bitCount += 8;
			}
			// Starting from an empty buffer with width 9, two bytes give 16 bits. The top 9 are
			// taken with a shift of 7, and 7 bits stay pending.
			int result = this.bitBuffer >> this.bitCount - this.codeWidth & this.masks[this.codeWidth - 9];
			this.bitCount -= this.codeWidth;
			return result;
		}

		private byte[] Append(byte[] prefix, byte last)
		{
			int num = prefix.Length;
			byte[] array = new byte[num + 1];
			Array.Copy(prefix, 0, array, 0, num);
			array[num] = last;
			return array;
		}

		private void Write(byte[] data)
		{
			this.output.Write(data, 0, data.Length);
		}

		public string Label()
		{
			return null;
		}

		string ICodec.Label()
		{
			return this.Label();
		}

		public ScrollMode Kind()
		{
			return ScrollMode.Lzw;
		}

		ScrollMode ICodec.Kind()
		{
			return this.Kind();
		}

		/// <summary>
		/// Indexed by code width minus 9, and the last value also caps the table size.
		/// </summary>
		private int[] masks = new int[]
		{
			511,
			1023,
			2047,
			4095
		};

		private const int TenBitLimit = 511;

		private const int ElevenBitLimit = 1023;

		private const int TwelveBitLimit = 2047;

		private const int ClearTable = 256;

		private const int EndOfData = 257;

		private const int FirstFreeCode = 258;

		private int codeWidth;

		private int inputPosition;

		private byte[][] table;

		private byte[] input;

		private int bitCount;

		private int bitBuffer;

		private Stream output;

		private int nextCode;
	}
}
