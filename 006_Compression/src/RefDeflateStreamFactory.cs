using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using SharpCompress.Compressors;
using SharpCompress.Compressors.Deflate64;

/// <summary>
/// Decompression state of an <see cref="InflateState"/>: SharpZipLib's inflater for method 8,
/// SharpCompress's Deflate64 decoder fed from the caller's input for method 9.
/// </summary>
internal class DeflateBlock
{
	internal Inflater Inflater;
	internal Deflate64Stream Decoder;
	internal InputQueue Queue;
	internal bool Finished;
	internal int Method;
	internal int Bits;

	/// <summary>
	/// Source of the Deflate64 decoder: hands out the caller's input one byte a call and reports
	/// whether the decoder asked for more. The decoder asks only when it needs more bits, so it
	/// takes no input past the end of its data, and what it has not taken stays in avail_in.
	/// </summary>
	internal sealed class InputQueue : Stream
	{
		internal InflateState State;
		internal bool Asked;

		public override int Read(byte[] buffer, int offset, int count)
		{
			this.Asked = true;
			if (count == 0 || this.State.BlockCount == 0)
				return 0;
			buffer[offset] = this.State.Input[this.State.InputOffset++];
			this.State.BlockCount--;
			this.State.TotalIn++;
			return 1;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public override void Flush() { }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	}
}

/// <summary>
/// The inflate side of the zlib interface over <see cref="DeflateBlock"/>. At the end of the
/// data the input left unread is given back through avail_in.
/// </summary>
internal static class RefDeflateStreamFactory
{
	/// <summary>
	/// Initializes decompression: method 8 is deflate, 9 Deflate64; negative bits mean raw data
	/// without the zlib header and trailer.
	/// </summary>
	public static InflateResult a(ref InflateState z, int method, int bits)
	{
		if (method != 8 && method != 9)
			return InflateResult.DataError;
		DeflateBlock block = new DeflateBlock();
		block.Method = method;
		block.Bits = bits;
		z.Stream = block;
		return a(ref z);
	}

	/// <summary>
	/// Starts over with a new stream.
	/// </summary>
	public static InflateResult a(ref InflateState z)
	{
		DeflateBlock block = z.Stream;
		if (block == null)
			return InflateResult.DataError;
		block.Finished = false;
		if (block.Method == 9)
		{
			block.Queue = new DeflateBlock.InputQueue();
			block.Decoder = new Deflate64Stream(block.Queue, CompressionMode.Decompress);
		}
		else
		{
			block.Inflater = new Inflater(block.Bits < 0);
		}
		z.TotalIn = 0UL;
		z.TotalOut = 0UL;
		return InflateResult.Ok;
	}

	public static InflateResult a(ref InflateState z, FlushMode flush)
	{
		DeflateBlock block = z.Stream;
		if (block == null)
			return InflateResult.DataError;
		if (block.Finished)
			return InflateResult.StreamEnd;
		try
		{
			return block.Method == 9 ? Inflate64(z, block) : Inflate(z, block);
		}
		catch (Exception ex)
		{
			if (ex is ArgumentException || ex is InvalidOperationException || ex is OutOfMemoryException)
				throw;
			z.FileName = ex.Message;
			return InflateResult.DataError;
		}
	}

	private static InflateResult Inflate(InflateState z, DeflateBlock block)
	{
		Inflater inflater = block.Inflater;
		int given = (int)z.BlockCount;
		// Input still in the inflater's window is the caller's unread input of the last call.
		if (inflater.IsNeedingInput && given > 0)
			inflater.SetInput(z.Input, (int)z.InputOffset, given);
		int produced = 0;
		while (z.Status > 0)
		{
			int count = inflater.Inflate(z.Output, (int)z.OutputOffset, (int)z.Status);
			z.OutputOffset += (uint)count;
			z.Status -= (uint)count;
			z.TotalOut += (ulong)count;
			produced += count;
			if (count == 0)
				break;
		}
		if (inflater.IsNeedingDictionary)
			return InflateResult.DataError;
		block.Finished = inflater.IsFinished;
		int left = block.Finished || !inflater.IsNeedingInput ? Math.Min(inflater.RemainingInput, given) : 0;
		z.InputOffset += (uint)(given - left);
		z.BlockCount = (uint)left;
		z.TotalIn = (ulong)inflater.TotalIn;
		if (block.Finished)
			return InflateResult.StreamEnd;
		return given == 0 && produced == 0 ? InflateResult.BufferError : InflateResult.Ok;
	}

	private static InflateResult Inflate64(InflateState z, DeflateBlock block)
	{
		int given = (int)z.BlockCount;
		block.Queue.State = z;
		int produced = 0;
		while (z.Status > 0)
		{
			block.Queue.Asked = false;
			int count = block.Decoder.Read(z.Output, (int)z.OutputOffset, (int)z.Status);
			z.OutputOffset += (uint)count;
			z.Status -= (uint)count;
			z.TotalOut += (ulong)count;
			produced += count;
			if (count == 0)
			{
				// A decoder that stops without asking for input has reached the end of its data;
				// the input it did not take was not part of it.
				if (!block.Queue.Asked)
				{
					block.Finished = true;
					return InflateResult.StreamEnd;
				}
				break;
			}
		}
		return given == 0 && produced == 0 ? InflateResult.BufferError : InflateResult.Ok;
	}

	public static InflateResult b(ref InflateState z)
	{
		z.Stream = null;
		return InflateResult.Ok;
	}
}
