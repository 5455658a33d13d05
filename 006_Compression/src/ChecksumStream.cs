using System;
using System.IO;
using Valrozo.Documents.Compression;

/// <summary>
/// Pass-through stream that computes the CRC-32 (ISO 3309, as gzip and zip use it) of the bytes
/// read or written through it. With the Crc32 and Verify policies, reaching the end of the data on
/// read compares the result with the expected value.
/// </summary>
internal class ChecksumStream : Stream
{
	private static readonly uint[] table = CreateTable();

	private Stream inner;
	private ChecksumPolicy policy;
	private uint expected;
	private uint crc;
	private bool verified;

	public ChecksumStream(Stream inner, ChecksumPolicy policy) : this(inner, policy, 0)
	{
	}

	public ChecksumStream(Stream inner, ChecksumPolicy policy, int expected)
	{
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.inner = inner;
		this.policy = policy;
		this.expected = (uint)expected;
	}

	private static uint[] CreateTable()
	{
		uint[] result = new uint[256];
		for (uint n = 0; n < 256; n++)
		{
			uint c = n;
			for (int k = 0; k < 8; k++)
				c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
			result[n] = c;
		}
		return result;
	}

	/// <summary>
	/// Continues the CRC-32 crc over count bytes; start with 0.
	/// </summary>
	public static uint Calculate(byte[] buffer, int offset, int count, uint crc)
	{
		crc ^= 0xFFFFFFFFu;
		for (int i = offset; i < offset + count; i++)
			crc = table[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
		return crc ^ 0xFFFFFFFFu;
	}

	public static uint Compute(byte[] buffer, int offset, int count, uint crc)
	{
		return Calculate(buffer, offset, count, crc);
	}

	public uint Checksum { get { return this.crc; } }

	public long Crc { get { return this.crc; } }

	public uint GetChecksum() { return this.crc; }

	public override int Read(byte[] buffer, int offset, int count)
	{
		int read = this.inner.Read(buffer, offset, count);
		if (read > 0)
		{
			this.crc = Calculate(buffer, offset, read, this.crc);
		}
		else if (count > 0 && !this.verified && (this.policy == ChecksumPolicy.Crc32 || this.policy == ChecksumPolicy.Verify))
		{
			this.verified = true;
			if (this.crc != this.expected)
				throw new CompressionIOException("The calculated checksum differs from the stored checksum.");
		}
		return read;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		this.inner.Write(buffer, offset, count);
		this.crc = Calculate(buffer, offset, count, this.crc);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.inner != null)
		{
			this.inner.Close();
			this.inner = null;
		}
		base.Dispose(disposing);
	}

	public override void Flush() { this.inner.Flush(); }
	public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
	public override void SetLength(long value) { throw new NotSupportedException(); }
	public override bool CanRead { get { return this.inner != null && this.inner.CanRead; } }
	public override bool CanSeek { get { return false; } }
	public override bool CanWrite { get { return this.inner != null && this.inner.CanWrite; } }
	public override long Length { get { return this.inner.Length; } }
	public override long Position
	{
		get { return this.inner.Position; }
		set { throw new NotSupportedException(); }
	}
}
