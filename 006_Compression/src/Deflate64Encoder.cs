using System;
using System.IO;

/// <summary>
/// Deflate64 (zip method 9) compressor: deflate with a 64 KiB window, length code 285 carrying
/// 16 extra bits (lengths 3 to 65,538) and distance codes 30 and 31 (distances up to 65,536).
/// Matches are found greedily through hash chains and written with the fixed Huffman codes;
/// level 0 writes stored blocks. Input is taken with Write, output given with Read.
/// </summary>
internal class Deflate64Encoder
{
	private const int WindowSize = 65536;
	private const int BufferSize = 4 * WindowSize;
	private const int MinMatch = 3;
	private const int MaxMatch = 65538;
	private const int Lookahead = MaxMatch + MinMatch;
	private const int HashBits = 16;

	private static readonly int[] LengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227 };
	private static readonly int[] LengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5 };
	private static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577, 32769, 49153 };
	private static readonly int[] DistanceExtra = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13, 14, 14 };

	private readonly byte[] window = new byte[BufferSize];
	private readonly int[] head = new int[1 << HashBits];
	private readonly int[] prev = new int[BufferSize];
	private readonly MemoryStream output = new MemoryStream();
	private readonly int level;
	private readonly int maxChain;
	private int end;
	private int position;
	private uint bitBuffer;
	private int bitCount;
	private bool inBlock;
	private bool finished;
	private long outputRead;

	public Deflate64Encoder(int level)
	{
		this.level = level < 0 ? 6 : level;
		this.maxChain = this.level == 0 ? 0 : this.level < 4 ? 8 : this.level < 7 ? 64 : 512;
		for (int index = 0; index < this.head.Length; index++)
			this.head[index] = -1;
	}

	public int Level { get { return this.level; } }

	/// <summary>
	/// Whether the final block was written and all output read.
	/// </summary>
	public bool IsFinished { get { return this.finished && this.outputRead == this.output.Length; } }

	public void Write(byte[] buffer, int offset, int count)
	{
		if (this.finished)
			throw new InvalidOperationException("The Deflate64 stream is already finished.");
		while (count > 0)
		{
			if (this.end == BufferSize)
				this.Slide();
			int n = Math.Min(count, BufferSize - this.end);
			Buffer.BlockCopy(buffer, offset, this.window, this.end, n);
			this.end += n;
			offset += n;
			count -= n;
			this.Encode(false);
		}
	}

	/// <summary>
	/// Ends the output at a byte boundary with an empty stored block.
	/// </summary>
	public void Flush()
	{
		if (this.finished)
			return;
		this.Encode(true);
		this.EndBlock();
		this.WriteBits(0, 3);
		this.AlignToByte();
		this.output.Write(new byte[] { 0, 0, 0xFF, 0xFF }, 0, 4);
	}

	/// <summary>
	/// Encodes the rest of the input and an empty final block.
	/// </summary>
	public void Finish()
	{
		if (this.finished)
			return;
		this.Encode(true);
		this.EndBlock();
		this.WriteBits(3, 3);
		this.WriteBits(0, 7);
		this.AlignToByte();
		this.finished = true;
	}

	public int Read(byte[] buffer, int offset, int count)
	{
		byte[] data = this.output.GetBuffer();
		int n = (int)Math.Min(count, this.output.Length - this.outputRead);
		Buffer.BlockCopy(data, (int)this.outputRead, buffer, offset, n);
		this.outputRead += n;
		if (this.outputRead == this.output.Length)
		{
			this.output.SetLength(0L);
			this.outputRead = 0L;
		}
		return n;
	}

	/// <summary>
	/// Moves the last window of encoded data and the data not yet encoded to the front of the
	/// buffer and rebases the hash chains.
	/// </summary>
	private void Slide()
	{
		int shift = this.position - WindowSize;
		if (shift <= 0)
			return;
		Buffer.BlockCopy(this.window, shift, this.window, 0, this.end - shift);
		this.end -= shift;
		this.position -= shift;
		for (int index = 0; index < this.head.Length; index++)
			this.head[index] = this.head[index] >= shift ? this.head[index] - shift : -1;
		for (int index = 0; index < this.end; index++)
		{
			int link = this.prev[index + shift];
			this.prev[index] = link >= shift ? link - shift : -1;
		}
	}

	private void Encode(bool all)
	{
		if (this.level == 0)
		{
			this.Store(all);
			return;
		}
		while (this.position < this.end && (all || this.end - this.position >= Lookahead))
		{
			if (!this.inBlock)
			{
				// A fixed Huffman block that is not final.
				this.WriteBits(2, 3);
				this.inBlock = true;
			}
			int length = 0;
			int distance = 0;
			int available = Math.Min(MaxMatch, this.end - this.position);
			if (available >= MinMatch)
			{
				int hash = this.Hash(this.position);
				int candidate = this.head[hash];
				int chain = this.maxChain;
				while (candidate >= 0 && this.position - candidate <= WindowSize && chain-- > 0)
				{
					int n = 0;
					while (n < available && this.window[candidate + n] == this.window[this.position + n])
						n++;
					if (n > length)
					{
						length = n;
						distance = this.position - candidate;
						if (n >= 258 || n == available)
							break;
					}
					candidate = this.prev[candidate];
				}
			}
			int step = 1;
			if (length >= MinMatch)
			{
				this.WriteLength(length);
				this.WriteDistance(distance);
				step = length;
			}
			else
			{
				this.WriteLiteral(this.window[this.position]);
			}
			for (int index = 0; index < step; index++)
			{
				if (this.end - this.position >= MinMatch)
				{
					int hash = this.Hash(this.position);
					this.prev[this.position] = this.head[hash];
					this.head[hash] = this.position;
				}
				this.position++;
			}
		}
	}

	private void Store(bool all)
	{
		while (this.end - this.position >= 65535 || (all && this.end > this.position))
		{
			int n = Math.Min(65535, this.end - this.position);
			this.WriteBits(0, 3);
			this.AlignToByte();
			this.output.WriteByte((byte)n);
			this.output.WriteByte((byte)(n >> 8));
			this.output.WriteByte((byte)~n);
			this.output.WriteByte((byte)(~n >> 8));
			this.output.Write(this.window, this.position, n);
			this.position += n;
		}
	}

	private int Hash(int index)
	{
		int value = (this.window[index] << 16) | (this.window[index + 1] << 8) | this.window[index + 2];
		return (int)(((uint)value * 2654435761u) >> (32 - HashBits));
	}

	private void EndBlock()
	{
		if (this.inBlock)
		{
			this.WriteCode(256);
			this.inBlock = false;
		}
	}

	private void WriteLiteral(int value)
	{
		this.WriteCode(value);
	}

	private void WriteLength(int length)
	{
		if (length > 257)
		{
			this.WriteCode(285);
			this.WriteBits((uint)(length - 3), 16);
			return;
		}
		int code = LengthBase.Length - 1;
		while (LengthBase[code] > length)
			code--;
		this.WriteCode(257 + code);
		this.WriteBits((uint)(length - LengthBase[code]), LengthExtra[code]);
	}

	private void WriteDistance(int distance)
	{
		int code = DistanceBase.Length - 1;
		while (DistanceBase[code] > distance)
			code--;
		this.WriteHuffman((uint)code, 5);
		this.WriteBits((uint)(distance - DistanceBase[code]), DistanceExtra[code]);
	}

	/// <summary>
	/// Writes a literal/length symbol with its fixed Huffman code.
	/// </summary>
	private void WriteCode(int symbol)
	{
		if (symbol < 144)
			this.WriteHuffman((uint)(0x30 + symbol), 8);
		else if (symbol < 256)
			this.WriteHuffman((uint)(0x190 + symbol - 144), 9);
		else if (symbol < 280)
			this.WriteHuffman((uint)(symbol - 256), 7);
		else
			this.WriteHuffman((uint)(0xC0 + symbol - 280), 8);
	}

	/// <summary>
	/// Huffman codes go out from their most significant bit.
	/// </summary>
	private void WriteHuffman(uint code, int length)
	{
		uint reversed = 0;
		for (int index = 0; index < length; index++)
		{
			reversed = (reversed << 1) | (code & 1);
			code >>= 1;
		}
		this.WriteBits(reversed, length);
	}

	private void WriteBits(uint value, int count)
	{
		this.bitBuffer |= value << this.bitCount;
		this.bitCount += count;
		while (this.bitCount >= 8)
		{
			this.output.WriteByte((byte)this.bitBuffer);
			this.bitBuffer >>= 8;
			this.bitCount -= 8;
		}
	}

	private void AlignToByte()
	{
		if (this.bitCount > 0)
			this.output.WriteByte((byte)this.bitBuffer);
		this.bitBuffer = 0;
		this.bitCount = 0;
	}
}
