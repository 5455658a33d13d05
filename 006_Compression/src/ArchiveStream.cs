using System;
using System.IO;

/// <summary>
/// Wraps a stream and tells its owner what passes through it: each chunk written or read is
/// raised as a <see cref="BufferSegment"/>, and closing raises a <see cref="ContentProvider"/>
/// whose Value is the state object given to the constructor. Closing first closes the inner
/// stream, unless auto-close is set: the close handler then owns the inner stream.
/// </summary>
internal class ArchiveStream : Stream
{
	private Stream inner;
	private object state;
	private bool autoClose;
	private bool closed;
	private bool notifyEnabled = true;
	private BufferSegment segment;

	public event ErrorHandler CloseHandler;
	public event ErrorCallback DataWritten;
	private DataWriteHandler dataWrite;

	public ArchiveStream(Stream inner, object state)
	{
		if (inner == null)
			throw new ArgumentNullException("inner");
		this.inner = inner;
		this.state = state;
		this.segment = new BufferSegment(state);
	}

	public void SetCloseHandler(ErrorHandler handler) { this.CloseHandler += handler; }

	public void SetErrorCallback(ErrorCallback handler) { this.DataWritten += handler; }

	public void AddDataWrite(DataWriteHandler handler) { this.dataWrite += handler; }

	public void SetAutoClose(bool value) { this.autoClose = value; }

	/// <summary>
	/// Whether read chunks are raised too; written chunks always are.
	/// </summary>
	public bool NotifyEnabled
	{
		get { return this.notifyEnabled; }
		set { this.notifyEnabled = value; }
	}

	public Stream BaseStream() { return this.inner; }

	public Stream GetInnerStream() { return this.inner; }

	private void Raise(byte[] buffer, int offset, int count)
	{
		this.segment.SetBuffer(buffer, offset, count);
		if (this.DataWritten != null)
			this.DataWritten(this, this.segment);
		if (this.dataWrite != null)
			this.dataWrite(this, this.segment);
		this.segment.Reset();
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		int read = this.inner.Read(buffer, offset, count);
		if (this.notifyEnabled)
			this.Raise(buffer, offset, read);
		return read;
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		this.inner.Write(buffer, offset, count);
		this.Raise(buffer, offset, count);
	}

	protected override void Dispose(bool disposing)
	{
		if (this.closed || !disposing)
			return;
		this.closed = true;
		try
		{
			if (!this.autoClose)
				this.inner.Close();
		}
		finally
		{
			if (this.CloseHandler != null)
				this.CloseHandler(this, new ContentProvider(this.state));
			base.Dispose(disposing);
		}
	}

	public override void Flush() { this.inner.Flush(); }
	public override long Seek(long offset, SeekOrigin origin) { return this.inner.Seek(offset, origin); }
	public override void SetLength(long value) { this.inner.SetLength(value); }
	public override bool CanRead { get { return !this.closed && this.inner.CanRead; } }
	public override bool CanSeek { get { return !this.closed && this.inner.CanSeek; } }
	public override bool CanWrite { get { return !this.closed && this.inner.CanWrite; } }
	public override long Length { get { return this.inner.Length; } }
	public override long Position
	{
		get { return this.inner.Position; }
		set { this.inner.Position = value; }
	}
}
