using System;
using System.IO;

/// <summary>
/// Stream that stands between a converter and the caller's streams. As input it hands the bytes of
/// the wrapped stream to a reader in chunks (TryGetChunk, Consume) or through Read. As output it
/// takes the bytes a writer commits (GetBuffer, Commit, or an attached IBufferSink) and serves them
/// through Read.
/// </summary>
internal class ChunkSource : Stream, IInputNotifier
{
	private Stream inner;

	private byte[] chunk = new byte[4096];

	private int chunkStart;

	private int chunkEnd;

	private bool endOfInput;

	private ByteQueue output = new ByteQueue();

	private IBufferSink sink;

	private bool flushed;

	private int progress;

	public ChunkSource(Stream input)
	{
		this.inner = input;
	}

	/// <summary>
	/// Output side: no wrapped stream, the bytes come from the writer.
	/// </summary>
	public ChunkSource()
	{
	}

	public override bool CanRead
	{
		get { return true; }
	}

	public override bool CanSeek
	{
		get { return false; }
	}

	public override bool CanWrite
	{
		get { return false; }
	}

	public override long Length
	{
		get { throw new NotSupportedException(); }
	}

	public override long Position
	{
		get { throw new NotSupportedException(); }
		set { throw new NotSupportedException(); }
	}

	/// <summary>
	/// Number of times a reader or writer reported progress.
	/// </summary>
	public int Progress()
	{
		return this.progress;
	}

	public void Notify()
	{
		this.progress++;
	}

	/// <summary>
	/// Gives the unconsumed bytes of the input, reading the wrapped stream when none are left.
	/// Returns false only when there is no wrapped stream.
	/// </summary>
	public bool TryGetChunk(out byte[] buffer, out int offset, out int length, out bool end)
	{
		if (this.inner == null)
		{
			buffer = null;
			offset = 0;
			length = 0;
			end = this.flushed;
			return false;
		}
		if (this.chunkStart == this.chunkEnd && !this.endOfInput)
		{
			this.chunkStart = 0;
			this.chunkEnd = this.inner.Read(this.chunk, 0, this.chunk.Length);
			this.endOfInput = this.chunkEnd == 0;
		}
		buffer = this.chunk;
		offset = this.chunkStart;
		length = this.chunkEnd - this.chunkStart;
		end = this.endOfInput;
		return true;
	}

	public void Consume(int count)
	{
		this.chunkStart += count;
	}

	/// <summary>
	/// Space for a writer to put output bytes in; Commit then takes count of them.
	/// </summary>
	public void GetBuffer(out byte[] buffer, out int offset, out int count)
	{
		this.output.GetWriteBuffer(1024, out buffer, out offset);
		count = 1024;
	}

	public void Commit(int count)
	{
		this.output.Commit(count);
		this.Notify();
	}

	/// <summary>
	/// A writer that keeps its own queue; Read drains it after the committed bytes.
	/// </summary>
	public void SetSink(IBufferSink writer)
	{
		this.sink = writer;
	}

	/// <summary>
	/// The writer has written everything.
	/// </summary>
	public override void Flush()
	{
		this.flushed = true;
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		if (this.inner != null)
		{
			if (this.chunkStart == this.chunkEnd)
			{
				return this.inner.Read(buffer, offset, count);
			}
			int length = Math.Min(count, this.chunkEnd - this.chunkStart);
			Buffer.BlockCopy(this.chunk, this.chunkStart, buffer, offset, length);
			this.chunkStart += length;
			return length;
		}
		int read = this.output.Read(buffer, offset, count);
		byte[] bytes;
		int start;
		int available;
		while (read < count && this.sink != null && this.sink.TryGetBuffer(out bytes, out start, out available))
		{
			int length = Math.Min(count - read, available);
			Buffer.BlockCopy(bytes, start, buffer, offset + read, length);
			this.sink.Consume(length);
			read += length;
		}
		return read;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		throw new NotSupportedException();
	}

	public override void SetLength(long value)
	{
		throw new NotSupportedException();
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		throw new NotSupportedException();
	}
}
