using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Compresses what is written to it into a zlib stream [RFC 1950]: the 2-byte header, the deflate
/// data and the Adler-32 of the uncompressed bytes (what <see cref="Inflater"/> reads back), or raw
/// deflate data when <c>raw</c> is set. The compressed pictures of the drawing are kept this way.
/// </summary>
internal class HashingStream
{
	private readonly Stream target;
	private readonly bool raw;
	private DeflateStream deflate;
	private long checksum = 1L;

	internal HashingStream(Stream target, CryptoMode mode, bool raw)
	{
		if (target == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		this.target = target;
		this.raw = raw;
		if (!raw)
		{
			// CMF: deflate with a 32 KB window; FLG: default level, check bits.
			target.WriteByte(0x78);
			target.WriteByte(0x9C);
		}
		this.deflate = new DeflateStream(target, CompressionMode.Compress, true);
	}

	/// <summary>Compresses <paramref name="count"/> bytes; the last block ends the stream.</summary>
	internal void c(byte[] data, int offset, int count, bool last)
	{
		if (this.deflate == null)
		{
			throw new InvalidOperationException();
		}
		this.deflate.Write(data, offset, count);
		Adler32.Update(ref this.checksum, data, offset, count);
		if (last)
		{
			this.deflate.Dispose();
			this.deflate = null;
			if (!this.raw)
			{
				uint sum = (uint)this.checksum;
				this.target.WriteByte((byte)(sum >> 24));
				this.target.WriteByte((byte)(sum >> 16));
				this.target.WriteByte((byte)(sum >> 8));
				this.target.WriteByte((byte)sum);
			}
		}
	}
}
