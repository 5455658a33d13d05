using System;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;

/// <summary>
/// The bzip2 engine behind <see cref="Bzip2Compressor"/> and <see cref="Bzip2Decompressor"/>, in
/// the push form of libbz2 over SharpZipLib's streams. Compression writes the input into a
/// BZip2OutputStream and hands out what it has written. Decompression gathers the input until
/// it holds the end-of-stream marker, decodes the stream whole and hands out the result; the
/// input after the marker is given back through avail_in.
/// </summary>
internal static class Bzip2Engine
{
	private const ulong EndMagic = 0x177245385090UL;

	internal enum Bzip2Action
	{
		Run,
		Flush,
		Finish
	}

	internal enum Bzip2BlockState
	{
		Ok = 0,
		RunOk = 1,
		FlushOk = 2,
		FinishOk = 3,
		StreamEnd = 4,
		OutputFull = -8,
		DataError = -4
	}

	internal class Bzip2State
	{
		internal byte[] next_in;
		internal uint next_in_index;
		internal uint avail_in;
		internal ulong total_in;
		internal byte[] next_out;
		internal uint next_out_index;
		internal uint avail_out;
		internal ulong total_out;

		internal MemoryStream Buffer;
		internal BZip2OutputStream Compressor;
		internal bool Finished;
		internal byte[] Decoded;
		internal int DecodedPosition;
		internal int Take;
		internal ulong ScanValue;
		internal long ScanBits;

		internal byte[] NextIn { get { return this.next_in; } set { this.next_in = value; } }
		internal uint NextInIndex { get { return this.next_in_index; } set { this.next_in_index = value; } }
		internal uint AvailableBytesIn { get { return this.avail_in; } set { this.avail_in = value; } }
		internal byte[] NextOut { get { return this.next_out; } set { this.next_out = value; } }
		internal uint NextOutIndex { get { return this.next_out_index; } set { this.next_out_index = value; } }
		internal uint AvailableBytesOut { get { return this.avail_out; } set { this.avail_out = value; } }
		internal ulong TotalOut { get { return this.total_out; } set { this.total_out = value; } }
	}

	/// <summary>
	/// Initializes compression with a block size of 100 KiB times the level (1 to 9).
	/// </summary>
	public static Bzip2BlockState Initialize(ref Bzip2State s, int level, int workFactor, int bufferSize, char header)
	{
		s.Buffer = new MemoryStream();
		s.Compressor = new BZip2OutputStream(s.Buffer, Math.Max(1, Math.Min(9, level)));
		s.Compressor.IsStreamOwner = false;
		return Bzip2BlockState.Ok;
	}

	/// <summary>
	/// Takes all the input. Finish writes the end of the stream and returns StreamEnd once all the
	/// output is out, FinishOk while output waits. A flush cannot end a block early, so it gives
	/// what is written so far.
	/// </summary>
	public static Bzip2BlockState Compress(ref Bzip2State s, Bzip2Action action)
	{
		if (s.Compressor == null)
			return Bzip2BlockState.DataError;
		if (s.avail_in > 0)
		{
			if (s.Finished)
				return Bzip2BlockState.DataError;
			s.Compressor.Write(s.next_in, (int)s.next_in_index, (int)s.avail_in);
			s.next_in_index += s.avail_in;
			s.total_in += s.avail_in;
			s.avail_in = 0;
		}
		if (action == Bzip2Action.Finish && !s.Finished)
		{
			s.Compressor.Dispose();
			s.Finished = true;
		}
		byte[] data = s.Buffer.GetBuffer();
		int count = (int)Math.Min(s.avail_out, s.Buffer.Length - s.DecodedPosition);
		System.Buffer.BlockCopy(data, s.DecodedPosition, s.next_out, (int)s.next_out_index, count);
		s.DecodedPosition += count;
		s.next_out_index += (uint)count;
		s.avail_out -= (uint)count;
		s.total_out += (ulong)count;
		bool drained = s.DecodedPosition == s.Buffer.Length;
		if (drained)
		{
			s.Buffer.SetLength(0L);
			s.DecodedPosition = 0;
		}
		if (action == Bzip2Action.Finish)
			return drained ? Bzip2BlockState.StreamEnd : Bzip2BlockState.FinishOk;
		return Bzip2BlockState.RunOk;
	}

	/// <summary>
	/// Initializes decompression. With trimFirstTwo the data lacks its leading "BZ".
	/// </summary>
	public static Bzip2BlockState Init(ref Bzip2State s, int headerSize, bool trimFirstTwo, char blockSize)
	{
		s.Buffer = new MemoryStream();
		if (trimFirstTwo)
		{
			s.Buffer.WriteByte((byte)'B');
			s.Buffer.WriteByte((byte)'Z');
		}
		return Bzip2BlockState.Ok;
	}

	public static Bzip2BlockState Decompress(ref Bzip2State s)
	{
		if (s.Buffer == null)
			return Bzip2BlockState.DataError;
		if (s.Decoded == null)
		{
			long start = s.Buffer.Length;
			s.Buffer.Write(s.next_in, (int)s.next_in_index, (int)s.avail_in);
			if (!HasSignature(s))
				return Bzip2BlockState.DataError;
			long end = FindEnd(s);
			if (end < 0L)
			{
				s.next_in_index += s.avail_in;
				s.total_in += s.avail_in;
				s.avail_in = 0;
				return Bzip2BlockState.Ok;
			}
			// The bytes of this call's input after the stream are given back.
			s.Buffer.SetLength(end);
			s.Take = (int)(end - start);
			using (BZip2InputStream input = new BZip2InputStream(new MemoryStream(s.Buffer.GetBuffer(), 0, (int)end)))
			using (MemoryStream decoded = new MemoryStream())
			{
				input.IsStreamOwner = false;
				input.CopyTo(decoded);
				s.Decoded = decoded.ToArray();
			}
		}
		int count = Math.Min((int)s.avail_out, s.Decoded.Length - s.DecodedPosition);
		System.Buffer.BlockCopy(s.Decoded, s.DecodedPosition, s.next_out, (int)s.next_out_index, count);
		s.DecodedPosition += count;
		s.next_out_index += (uint)count;
		s.avail_out -= (uint)count;
		s.total_out += (ulong)count;
		// The input is left as it is while output waits, so the caller calls again.
		if (s.DecodedPosition < s.Decoded.Length)
			return Bzip2BlockState.Ok;
		if (s.Take > 0)
		{
			s.next_in_index += (uint)s.Take;
			s.avail_in -= (uint)s.Take;
			s.total_in += (ulong)s.Take;
			s.Take = 0;
		}
		return Bzip2BlockState.StreamEnd;
	}

	/// <summary>
	/// Whether the gathered input, as far as it goes, starts with the signature "BZh1" to "BZh9".
	/// </summary>
	private static bool HasSignature(Bzip2State s)
	{
		byte[] data = s.Buffer.GetBuffer();
		for (int index = 0; index < Math.Min(s.Buffer.Length, 4L); index++)
		{
			if (index < 3 ? data[index] != "BZh"[index] : data[index] < '1' || data[index] > '9')
				return false;
		}
		return true;
	}

	/// <summary>
	/// Looks through the gathered input, from where the last call stopped, for the 48-bit
	/// end-of-stream marker; the stream ends with the 32-bit CRC after it, padded to a byte.
	/// </summary>
	private static long FindEnd(Bzip2State s)
	{
		byte[] data = s.Buffer.GetBuffer();
		long length = s.Buffer.Length;
		while (s.ScanBits < length * 8)
		{
			int bit = (data[s.ScanBits >> 3] >> (7 - (int)(s.ScanBits & 7))) & 1;
			s.ScanValue = ((s.ScanValue << 1) | (uint)bit) & 0xFFFFFFFFFFFFUL;
			s.ScanBits++;
			if (s.ScanBits >= 48 && s.ScanValue == EndMagic)
			{
				long end = (s.ScanBits + 32 + 7) / 8;
				if (end <= length)
					return end;
				s.ScanBits -= 48;
				s.ScanValue = 0UL;
				return -1L;
			}
		}
		return -1L;
	}

	public static Bzip2BlockState End(ref Bzip2State s)
	{
		s.Compressor = null;
		s.Buffer = null;
		s.Decoded = null;
		return Bzip2BlockState.Ok;
	}
}
