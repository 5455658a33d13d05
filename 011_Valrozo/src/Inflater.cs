/*
 * Decompresses DEFLATE data, optionally preceded by a two-byte zlib header, from a Stream into
 * caller buffers. Input bits are pulled lowest-first through a 32-bit buffer by FillBitBuffer,
 * PeekBits and ReadBits. Each block header chooses stored copying, the fixed Huffman trees, or
 * trees built by ReadDynamicTables. Decoded bytes land in a 65535-byte circular window tracked by
 * the ever-growing counters writePosition and readPosition. Read drains that window to the caller,
 * refills it block by block, and feeds each new span to an Adler-32 checksum. The constructor
 * consumes the headers, so the first Read starts inside a block.
 */
using System;
using System.IO;

internal class Inflater {
	/// <summary>
	/// Indexed by code-length symbol minus 16: symbol 16 repeats the previous length 3-6 times (2
	/// extra bits), 17 repeats zero 3-10 times, and 18 repeats zero 11-138 times (7 extra bits plus
	/// 11).
	/// </summary>
	private static readonly int[] RepeatExtraBits = new int[3] {
		2,
		3,
		7
	};

	private static readonly int[] RepeatBase = new int[3] {
		3,
		3,
		11
	};

	/// <summary>
	/// A distance code d means DistanceBase[d] plus DistanceExtraBits[d] further bits; for example,
	/// code 6 gives 9 plus a 2-bit value, so 9 to 12.
	/// </summary>
	private static readonly int[] DistanceBase = new int[30] {
		1,
		2,
		3,
		4,
		5,
		7,
		9,
		13,
		17,
		25,
		33,
		49,
		65,
		97,
		129,
		193,
		257,
		385,
		513,
		769,
		1025,
		1537,
		2049,
		3073,
		4097,
		6145,
		8193,
		12289,
		16385,
		24577
	};

	private static readonly int[] DistanceExtraBits = new int[30] {
		0,
		0,
		0,
		0,
		1,
		1,
		2,
		2,
		3,
		3,
		4,
		4,
		5,
		5,
		6,
		6,
		7,
		7,
		8,
		8,
		9,
		9,
		10,
		10,
		11,
		11,
		12,
		12,
		13,
		13
	};

	/// <summary>
	/// Length symbol 257+i means LengthBase[i] plus LengthExtraBits[i] bits; for example, symbol
	/// 266 gives 13 plus one bit, so 13 or 14, and symbol 285 is exactly 258.
	/// </summary>
	private static readonly int[] LengthBase = new int[29] {
		3,
		4,
		5,
		6,
		7,
		8,
		9,
		10,
		11,
		13,
		15,
		17,
		19,
		23,
		27,
		31,
		35,
		43,
		51,
		59,
		67,
		83,
		99,
		115,
		131,
		163,
		195,
		227,
		258
	};

	private static readonly int[] LengthExtraBits = new int[29] {
		0,
		0,
		0,
		0,
		0,
		0,
		0,
		0,
		1,
		1,
		1,
		1,
		2,
		2,
		2,
		2,
		3,
		3,
		3,
		3,
		4,
		4,
		4,
		4,
		5,
		5,
		5,
		5,
		0
	};

	/// <summary>
	/// Cleared when no further block header can be read; Read then stops refilling the window.
	/// </summary>
	private bool moreData;

	/// <summary>
	/// Cleared when a block header's final bit is 1, after which ReadBlockHeader returns false.
	/// </summary>
	private bool notLastBlock;

	private bool finished;

	/// <summary>
	/// Circular output buffer; every index is a position counter taken modulo 65535.
	/// </summary>
	private byte[] window;

	private bool noHeader;

	private bool storedBlock;

	/// <summary>
	/// Pending input bits, with the next bit in bit 0; bitCount says how many of them are valid.
	/// </summary>
	private uint bitBuffer;

	private int bitCount;

	private long checksum;

	private HuffmanTree distanceTree;

	private HuffmanTree literalTree;

	/// <summary>
	/// Total bytes handed to callers; writePosition minus this is the count of unread bytes in
	/// window.
	/// </summary>
	private long readPosition;

	private long writePosition;

	private Stream stream;

	private byte[] byteBuffer;

	/// <summary>
	/// Bytes still to copy from the current stored block, or -1 while a Huffman block is active.
	/// </summary>
	private int storedRemaining;

	private int windowSize;

	internal Inflater(Stream input)
		: this(input, false)
	{
	}

	internal Inflater(Stream input, bool rawDeflate)
	{
		int num = 16;
		// Adler-32 sums start at 1, not 0.
		checksum = 1L;
		byteBuffer = new byte[4];
		window = new byte[65535];
		notLastBlock = true;
		moreData = true;
		if (input == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (input.Length == 0L)
		{
			throw new ArgumentException(Module.Decode("", num));
		}
		stream = input;
		noHeader = rawDeflate;
		if (!noHeader)
		{
			ReadZlibHeader();
		}
		ReadBlockHeader();
	}

	/// <summary>
	/// Builds the low bitLength bits most-significant first, adding a separator string to the right
	/// of each group of eight counted from bit 0; for value 5 and length 3 the digits are "101".
	/// </summary>
	internal string ToBitString(int value, int bitLength)
	{
		string result = "";
		for (int i = 0; i < bitLength; i++)
		{
			if ((i & 7) == 0)
			{
				result = Module.Decode("", 11) + result;
			}
			result = (value & 1).ToString() + result;
			value >>= 1;
		}
		return result;
	}

	internal void ResetChecksum()
	{
		checksum = 1L;
	}

	internal void UpdateChecksum(byte[] buffer, int offset, int count)
	{
		Adler32.Update(ref checksum, buffer, offset, count);
	}

	/// <summary>
	/// Reads the final flag (1 bit), then the block type (2 bits). It returns false without changes
	/// once the last block is done or the input runs out. Type 0 is stored, type 1 uses fixed
	/// trees, type 2 uses dynamic trees, and type 3 is rejected.
	/// </summary>
	internal bool ReadBlockHeader()
	{
		int num = 7;
		if (!notLastBlock)
		{
			return false;
		}
		int finalBit = ReadBits(1);
		if (finalBit == -1)
		{
			return false;
		}
		int blockType = ReadBits(2);
		if (blockType == -1)
		{
			return false;
		}
		notLastBlock = finalBit == 0;
		switch (blockType)
		{
		case 0:
		{
			storedBlock = true;
			AlignToByte();
			int length = ReadUInt16();
			int complement = ReadUInt16();
			// The stored length must be followed by its ones' complement; LEN 0x0005 requires NLEN
			// 0xFFFA.
			if (length != (complement ^ 0xFFFF))
			{
				throw new FormatException(Module.Decode("", num));
			}
			if (length > 65535)
			{
				throw new FormatException(Module.Decode("", num));
			}
			storedRemaining = length;
			literalTree = null;
			distanceTree = null;
			return true;
		}
		case 1:
			storedBlock = false;
			storedRemaining = -1;
			literalTree = HuffmanTree.FixedLiteralTree;
			distanceTree = HuffmanTree.FixedDistanceTree;
			return true;
		case 2:
			storedBlock = false;
			storedRemaining = -1;
			ReadDynamicTables(out literalTree, out distanceTree);
			return true;
		default:
			throw new FormatException(Module.Decode("", num));
		}
	}

	/// <summary>
	/// Reads HLIT+257 literal counts, HDIST+1 distance counts and HCLEN+4 three-bit code-length
	/// lengths, placed in the permuted order given by BitReverser.codeLengthOrder. Both length
	/// lists are then decoded as one sequence, so a repeat may cross from literals into distances.
	/// </summary>
	internal void ReadDynamicTables(out HuffmanTree literals, out HuffmanTree distances)
	{
		int num = 7;
		byte lastLength = 0;
		int literalCount = ReadBits(5);
		int distanceCount = ReadBits(5);
		int codeLengthCount = ReadBits(4);
		if (literalCount < 0 || distanceCount < 0 || codeLengthCount < 0)
		{
			throw new FormatException(Module.Decode("", num));
		}
		literalCount += 257;
		distanceCount++;
		int total = literalCount + distanceCount;
		byte[] lengths = new byte[total];
		byte[] codeLengths = new byte[19];
		codeLengthCount += 4;
		int index = 0;
		while (index < codeLengthCount)
		{
			int length = ReadBits(3);
			if (length < 0)
			{
				throw new FormatException(Module.Decode("", num));
			}
			codeLengths[BitReverser.codeLengthOrder[index++]] = (byte)length;
		}
		HuffmanTree codeLengthTree = new HuffmanTree(codeLengths);
		index = 0;
		while (true)
		{
			int symbol = codeLengthTree.DecodeSymbol(this);
			// Symbols 0-15 are plain lengths and are remembered for a following repeat code 16.
			if ((symbol & -16) == 0)
			{
				lengths[index++] = lastLength = (byte)symbol;
				if (index == total)
				{
					break;
				}
				continue;
			}
			if (symbol < 0)
			{
				throw new FormatException(Module.Decode("", num));
			}
			if (symbol < 17)
			{
				// Symbol 16 copies the previous length, so it cannot come first; symbols 17 and 18
				// repeat zeros instead.
				if (index == 0)
				{
					throw new FormatException(Module.Decode("", num));
				}
			}
			else
			{
				lastLength = 0;
			}
			int repeatCode = symbol - 16;
			int repeat = ReadBits(RepeatExtraBits[repeatCode]);
			if (repeat < 0)
			{
				throw new FormatException(Module.Decode("", num));
			}
			repeat += RepeatBase[repeatCode];
			// A repeat may not run past the end; at index total-2, a symbol 17 repeating 3 times
			// is rejected.
			if (index + repeat > total)
			{
				throw new FormatException(Module.Decode("", num));
			}
			while (repeat-- > 0)
			{
				lengths[index++] = lastLength;
			}
			if (index == total)
			{
				break;
			}
		}
		// The shared sequence is split into the literal/length tree and the distance tree.
		byte[] value = new byte[literalCount];
		Array.Copy(lengths, 0, value, 0, literalCount);
		literals = new HuffmanTree(value);
		value = new byte[distanceCount];
		Array.Copy(lengths, literalCount, value, 0, distanceCount);
		distances = new HuffmanTree(value);
	}

	/// <summary>
	/// Loads only whole bytes that still fit in 32 bits. With bitCount 13, count is 4-1-1=2,
	/// raising bitCount to 29. A short read just adds fewer bits.
	/// </summary>
	internal void FillBitBuffer()
	{
		int count = 4 - (bitCount >> 3) - (((bitCount & 7) == 0) ? 0 : 1);
		if (count == 0)
		{
			return;
		}
		int read = stream.Read(byteBuffer, 0, count);
		for (int i = 0; i < read; i++)
		{
			bitBuffer |= (uint)byteBuffer[i] << bitCount;
			bitCount += 8;
		}
	}

	/// <summary>
	/// Returns the next count bits without consuming them, or -1 if the stream cannot supply that
	/// many.
	/// </summary>
	internal int PeekBits(int count)
	{
		int num = 12;
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		if (count > 32)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		if (bitCount < count)
		{
			FillBitBuffer();
		}
		if (bitCount < count)
		{
			return -1;
		}
		uint mask = ~(uint.MaxValue << count);
		return (int)(bitBuffer & mask);
	}

	/// <summary>
	/// Copies up to count bytes, first from unread window bytes and then by producing more. It
	/// returns the number copied, which is less than requested when the data ends.
	/// </summary>
	internal int Read(byte[] buffer, int offset, int count)
	{
		int num = 19;
		if (buffer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), offset, Module.Decode("", num));
		}
		if (offset > buffer.Length - 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), offset, Module.Decode("", num));
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		if (count > buffer.Length - offset)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		int requested = count;
		while (count > 0)
		{
			if (readPosition < writePosition)
			{
				// A copy stops at the window's end; with readPosition 65530 and writePosition
				// 65540, five bytes come from the end first and the rest from index 0 on the next
				// pass.
				int start = (int)(readPosition % 65535L);
				int copied = Math.Min(Math.Min(65535 - start, (int)(writePosition - readPosition)), count);
				Array.Copy(window, start, buffer, offset, copied);
				readPosition += copied;
				offset += copied;
				count -= copied;
				continue;
			}
			if (!moreData)
			{
				break;
			}
			long previous = writePosition;
			bool produced;
			if (storedBlock)
			{
				if (storedRemaining != 0)
				{
					// Stored bytes go from the stream straight into the window, up to its end; a
					// short read is a format error.
					int position = (int)(writePosition % 65535L);
					int wanted = Math.Min(storedRemaining, 65535 - position);
					int got = ReadBytes(window, position, wanted);
					if (wanted != got)
					{
						throw new FormatException(Module.Decode("", num));
					}
					storedRemaining -= got;
					writePosition += got;
					produced = true;
				}
				else
				{
					// When a stored block is used up, the next block header decides whether
					// decoding continues.
					moreData = produced = ReadBlockHeader();
				}
			}
			else
			{
				produced = InflateBlock();
			}
			if (!produced)
			{
				break;
			}
			if (previous < writePosition)
			{
				// A new span that wraps is checksummed in two parts: previous 65530 to write 65540
				// gives from 65530 and to 5, so 5 bytes at the end and then 5 at the start.
				int from = (int)(previous % 65535L);
				int to = (int)(writePosition % 65535L);
				if (from >= to)
				{
					UpdateChecksum(window, from, 65535 - from);
					if (to > 0)
					{
						UpdateChecksum(window, 0, to);
					}
				}
				else
				{
					UpdateChecksum(window, from, to - from);
				}
			}
		}
		// After the last block of zlib input, the partial byte is dropped so the trailer starts on
		// a byte boundary; the finished flag makes this run once.
		if (!moreData && !finished && !noHeader)
		{
			AlignToByte();
			finished = true;
		}
		return requested - count;
	}

	/// <summary>
	/// Consumes the peeked bits; on -1 nothing is consumed.
	/// </summary>
	internal int ReadBits(int count)
	{
		int num = PeekBits(count);
		if (num == -1)
		{
			return -1;
		}
		bitCount -= count;
		bitBuffer >>= count;
		return num;
	}

	/// <summary>
	/// Decodes while at least 258 bytes are free, so the longest match cannot overwrite unread
	/// output. It returns mid-block when space runs short, and the next call resumes with the same
	/// trees.
	/// </summary>
	private bool InflateBlock()
	{
		int num = 2;
		int free = 65535 - (int)(writePosition - readPosition);
		bool produced = false;
		while (free >= 258)
		{
			int symbol = literalTree.DecodeSymbol(this);
			if ((symbol & -256) == 0)
			{
				window[(int)(writePosition % 65535L)] = (byte)symbol;
				writePosition++;
				produced = true;
				free--;
				continue;
			}
			// Symbol 256 ends the block; the result is true if anything was produced here or
			// another block follows.
			if (symbol < 257)
			{
				if (symbol < 256)
				{
					throw new FormatException(Module.Decode("", num));
				}
				bool more = ReadBlockHeader();
				moreData = more;
				return produced | more;
			}
			if (symbol > 285)
			{
				throw new FormatException(Module.Decode("", num));
			}
			int length = LengthBase[symbol - 257];
			int extra = LengthExtraBits[symbol - 257];
			if (extra > 0)
			{
				int bits = ReadBits(extra);
				if (bits < 0)
				{
					throw new FormatException(Module.Decode("", num));
				}
				length += bits;
			}
			int distanceCode = distanceTree.DecodeSymbol(this);
			if (distanceCode < 0 || distanceCode >= DistanceBase.Length)
			{
				throw new FormatException(Module.Decode("", num));
			}
			int distance = DistanceBase[distanceCode];
			extra = DistanceExtraBits[distanceCode];
			if (extra > 0)
			{
				int bits = ReadBits(extra);
				if (bits < 0)
				{
					throw new FormatException(Module.Decode("", num));
				}
				distance += bits;
			}
			// The byte-by-byte copy lets overlapping matches repeat; after an 'a', distance 1 with
			// length 4 yields "aaaa".
			for (int i = 0; i < length; i++)
			{
				window[(int)(writePosition % 65535L)] = window[(int)((writePosition - distance) % 65535L)];
				writePosition++;
				free--;
			}
			produced = true;
		}
		return produced;
	}

	/// <summary>
	/// Reads the high byte first, as the zlib header needs; ReadUInt16 below reads the low byte
	/// first, as stored-block lengths need.
	/// </summary>
	internal int ReadBigEndianUInt16()
	{
		int value = ReadBits(8) << 8;
		return value | ReadBits(8);
	}

	internal int ReadUInt16()
	{
		return ReadBits(8) | ReadBits(8) << 8;
	}

	internal long ReadBigEndianUInt32()
	{
		long value = (long)ReadBits(8) << 24;
		value |= (long)(ReadBits(8) << 16);
		value |= (long)(ReadBits(8) << 8);
		return value | ReadBits(8);
	}

	/// <summary>
	/// Needs byte alignment. It hands over whole bytes left in bitBuffer, then reads the rest
	/// directly from the stream, returning the total obtained.
	/// </summary>
	internal int ReadBytes(byte[] buffer, int offset, int count)
	{
		int num = 12;
		if (buffer == null)
		{
			throw new ArgumentNullException(Module.Decode("", num));
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), offset, Module.Decode("", num));
		}
		if (offset > buffer.Length - 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), offset, Module.Decode("", num));
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		if (count > buffer.Length - offset)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		if ((bitCount & 7) != 0)
		{
			throw new NotSupportedException(Module.Decode("", num));
		}
		if (count == 0)
		{
			return 0;
		}
		int total = 0;
		while (bitCount > 0 && count > 0)
		{
			buffer[offset++] = (byte)bitBuffer;
			bitCount -= 8;
			bitBuffer >>= 8;
			count--;
			total++;
		}
		if (count > 0)
		{
			total += stream.Read(buffer, offset, count);
		}
		return total;
	}

	private void ReadZlibHeader()
	{
		int num = 18;
		// CMF*256+FLG must be a multiple of 31, as 0x789C is (31*996).
		int header = ReadBigEndianUInt16();
		if (header == -1)
		{
			throw new Exception(Module.Decode("", num));
		}
		if (header % 31 != 0)
		{
			throw new FormatException(Module.Decode("", num));
		}
		// The low nibble of CMF must be 8; the high nibble n gives a window of 2^(n+8), so 0x78
		// gives 32768.
		if ((header & 0x0F00) != 0x0800)
		{
			throw new FormatException(Module.Decode("", num));
		}
		windowSize = (int)Math.Pow(2.0, ((header & 0xF000) >> 12) + 8);
		if (windowSize > 65535)
		{
			throw new FormatException(Module.Decode("", num));
		}
		// The preset-dictionary flag, bit 5 of FLG, is rejected.
		if ((header & 32) >> 5 == 1)
		{
			throw new NotImplementedException(Module.Decode("", num));
		}
	}

	/// <summary>
	/// Drops buffered bits first, then skips whole bytes by moving stream.Position, then refills
	/// and discards any 1-7 leftover bits.
	/// </summary>
	internal void SkipBits(int count)
	{
		int num = 17;
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", num), count, Module.Decode("", num));
		}
		if (count == 0)
		{
			return;
		}
		if (count < bitCount)
		{
			bitCount -= count;
			bitBuffer >>= count;
			return;
		}
		count -= bitCount;
		bitCount = 0;
		bitBuffer = 0u;
		if (count <= 0)
		{
			return;
		}
		stream.Position += count >> 3;
		count &= 7;
		if (count <= 0)
		{
			return;
		}
		FillBitBuffer();
		bitCount -= count;
		bitBuffer >>= count;
	}

	/// <summary>
	/// Discards the rest of a partly used byte; with bitCount 13, five bits are shifted out and 8
	/// remain.
	/// </summary>
	internal void AlignToByte()
	{
		if ((bitCount & 7) != 0)
		{
			bitBuffer >>= bitCount & 7;
			bitCount &= -8;
		}
	}

	internal int BufferedBits()
	{
		return bitCount;
	}

	/// <summary>
	/// Counts the unread stream bytes plus the buffered bits, in whole bytes.
	/// </summary>
	internal long RemainingBytes()
	{
		return (stream.Length - stream.Position + bitCount) >> 3;
	}
}
