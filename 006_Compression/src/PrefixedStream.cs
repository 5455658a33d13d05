/*
 * Serves a fixed byte array ahead of the bytes of another stream, as one read-only, forward-only
 * stream. Reads drain the prefix first, tracked by prefixPosition, and only then pass through to
 * the inner stream. No seeking, writing or length is offered.
 */
using System;
using System.IO;

/// <summary>
/// Reads the given bytes first and then the inner stream, which stays open when this one closes.
/// </summary>
internal class PrefixedStream : Stream
{
	private byte[] prefix;
	/// <summary>
	/// Counts the prefix bytes handed out so far; once it reaches prefix.Length, every Read goes to
	/// the inner stream.
	/// </summary>
	private int prefixPosition;
	private Stream inner;

	public PrefixedStream(byte[] prefix, Stream inner)
	{
		if (prefix == null)
			throw new ArgumentNullException("prefix");
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.prefix = prefix;
		this.inner = inner;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		// A read never mixes prefix and inner bytes: with 10 prefix bytes and count 4, reads
		// return 4, 4 and 2, and only then inner data.
		if (this.prefixPosition < this.prefix.Length)
		{
			int n = Math.Min(count, this.prefix.Length - this.prefixPosition);
			Buffer.BlockCopy(this.prefix, this.prefixPosition, buffer, offset, n);
			this.prefixPosition += n;
			return n;
		}
		return this.inner.Read(buffer, offset, count);
	}

	public override void Flush() { }
	public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
	public override void SetLength(long value) { throw new NotSupportedException(); }
	public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	public override bool CanRead { get { return true; } }
	public override bool CanSeek { get { return false; } }
	public override bool CanWrite { get { return false; } }
	public override long Length { get { throw new NotSupportedException(); } }
	public override long Position
	{
		get { throw new NotSupportedException(); }
		set { throw new NotSupportedException(); }
	}
}
