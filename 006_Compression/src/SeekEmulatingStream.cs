/*
 * Wraps a stream and counts the bytes that pass through it, so callers that ask for Position get a
 * running offset. The count starts at the value given to the constructor, grows on every Read and
 * Write, and is the wrapper's only state. Disposing the wrapper closes the inner stream.
 */
using System;
using System.IO;

/// <summary>
/// Gives a forward-only stream a Position: the count of bytes read or written since the given
/// start. Seeking is not supported, so CanSeek stays false.
/// </summary>
internal class SeekEmulatingStream : Stream
{
	private Stream inner;
	private long position;

	public SeekEmulatingStream(Stream inner) : this(inner, 0L)
	{
	}

	public SeekEmulatingStream(Stream inner, long position)
	{
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.inner = inner;
		this.position = position;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		int read = this.inner.Read(buffer, offset, count);
		// Adds the number of bytes actually read, which can be less than count, so the position
		// stays exact at the end of the stream.
		this.position += read;
		return read;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		this.inner.Write(buffer, offset, count);
		this.position += count;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		// Only seeks that do not move are accepted. From a start of 100 after reading 50,
		// Seek(150, Begin) and Seek(0, Current) both return 150, and anything else throws; the
		// Position setter goes through here too.
		if ((origin == SeekOrigin.Begin && offset == this.position) || (origin == SeekOrigin.Current && offset == 0L))
			return this.position;
		throw new NotSupportedException("The stream does not support seeking.");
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
	public override bool CanSeek { get { return false; } }
	public override bool CanWrite { get { return this.inner != null && this.inner.CanWrite; } }
	public override long Length { get { throw new NotSupportedException(); } }
	public override long Position
	{
		get { return this.position; }
		set { this.Seek(value, SeekOrigin.Begin); }
	}
}
