using System;
using System.IO;

/// <summary>
/// Read-only view of a forward-only stream that keeps its Position and seeks forward by reading
/// and dropping the bytes in between.
/// </summary>
internal class BufferedSeekStream : Stream
{
	private Stream inner;
	private long position;

	public BufferedSeekStream(Stream inner)
	{
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.inner = inner;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		int read = this.inner.Read(buffer, offset, count);
		this.position += read;
		return read;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		long target = origin == SeekOrigin.Current ? this.position + offset : offset;
		if (origin == SeekOrigin.End || target < this.position)
			throw new NotSupportedException("The stream can only seek forward.");
		if (target > this.position)
			StreamCopier.CopyStream(this, Stream.Null, target - this.position);
		return this.position;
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

	public override void Flush() { }
	public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	public override void SetLength(long value) { throw new NotSupportedException(); }
	public override bool CanRead { get { return this.inner != null; } }
	public override bool CanSeek { get { return false; } }
	public override bool CanWrite { get { return false; } }
	public override long Length { get { throw new NotSupportedException(); } }
	public override long Position
	{
		get { return this.position; }
		set { this.Seek(value, SeekOrigin.Begin); }
	}
}
