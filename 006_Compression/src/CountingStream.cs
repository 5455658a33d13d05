using System;
using System.IO;

/// <summary>
/// Pass-through view of a stream that counts the bytes read and written through it. Closing it
/// leaves the inner stream open, so one stream can be shared by several views.
/// </summary>
internal class CountingStream : Stream
{
	private Stream inner;
	private long count;

	public CountingStream(Stream inner)
	{
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.inner = inner;
	}

	/// <summary>
	/// Bytes passed through so far.
	/// </summary>
	public long Count { get { return this.count; } }

	public override int Read(byte[] buffer, int offset, int count)
	{
		int read = this.inner.Read(buffer, offset, count);
		this.count += read;
		return read;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		this.inner.Write(buffer, offset, count);
		this.count += count;
	}

	public override void Flush() { this.inner.Flush(); }
	public override long Seek(long offset, SeekOrigin origin) { return this.inner.Seek(offset, origin); }
	public override void SetLength(long value) { this.inner.SetLength(value); }
	public override bool CanRead { get { return this.inner.CanRead; } }
	public override bool CanSeek { get { return this.inner.CanSeek; } }
	public override bool CanWrite { get { return this.inner.CanWrite; } }
	public override long Length { get { return this.inner.Length; } }
	public override long Position
	{
		get { return this.inner.Position; }
		set { this.inner.Position = value; }
	}
}
