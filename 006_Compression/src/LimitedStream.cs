using System;
using System.IO;

/// <summary>
/// Window of a stream: at most length bytes from where the stream stands (a length of -1 puts no
/// bound). Positions are relative to the window start. Closing it closes the inner stream.
/// </summary>
internal class LimitedStream : Stream
{
	private Stream inner;
	private long start;
	private long length;
	private long position;

	public LimitedStream(CountingStream inner, long length) : this((Stream)inner, length)
	{
	}

	public LimitedStream(Stream inner, long length)
	{
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.inner = inner;
		this.length = length;
		this.start = inner.CanSeek ? inner.Position : 0L;
	}

	/// <summary>
	/// The window starts at the given offset of a seekable inner stream.
	/// </summary>
	public LimitedStream(Stream inner, long start, long length) : this(inner, length)
	{
		this.start = start;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		if (this.length != -1L && count > this.length - this.position)
			count = (int)Math.Max(0L, this.length - this.position);
		if (count == 0)
			return 0;
		int read = this.inner.Read(buffer, offset, count);
		this.position += read;
		return read;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		if (this.length != -1L && count > this.length - this.position)
			throw new IOException("Cannot write past the end of the limited stream.");
		this.inner.Write(buffer, offset, count);
		this.position += count;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		if (origin == SeekOrigin.Current)
			offset += this.position;
		else if (origin == SeekOrigin.End)
			offset += this.Length;
		this.inner.Seek(this.start + offset, SeekOrigin.Begin);
		this.position = offset;
		return offset;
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
	public override void SetLength(long value) { throw new NotSupportedException(); }
	public override bool CanRead { get { return this.inner != null && this.inner.CanRead; } }
	public override bool CanSeek { get { return this.inner != null && this.inner.CanSeek; } }
	public override bool CanWrite { get { return this.inner != null && this.inner.CanWrite; } }
	public override long Length { get { return this.length != -1L ? this.length : this.position; } }
	public override long Position
	{
		get { return this.position; }
		set { this.Seek(value, SeekOrigin.Begin); }
	}
}
