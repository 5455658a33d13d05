/*
 * Converts text, raw bytes and named integers into a backslash-escaped byte stream, written either
 * straight into a Stream or into a ByteSink that can lend its own buffer space. Text calls collect
 * characters in a pending array under one of three escaping modes, and EncodeChars turns them into
 * bytes in the current write region as single bytes, backslash escapes, backslash-u decimal forms
 * or encoder output. FlushBuffer hands finished bytes to a ByteQueue or the sink, and
 * AcquireBuffer picks where the next bytes go. A consumer can pull queued bytes through the
 * picture-reader interface, while Finish releases everything in order: pending characters, write
 * region, queue, then the sink or stream. SetEncoding must run before any character reaches the
 * encoder path, since the encoder starts null.
 */
using System;
using System.IO;
using System.Text;

internal class EscapingStreamWriter : IPictureCursor, IPictureDataReader, IDisposable
{
	/// <summary>
	/// When not direct, the stream must be a ByteSink. No write region exists yet: position and
	/// bufferEnd both start at 0, so the first write goes through FlushBuffer and AcquireBuffer.
	/// </summary>
	public EscapingStreamWriter(Stream stream, bool direct, bool buffered, FlushHandler flushHandler)
	{
		this.queue = new ByteQueue();
		this.classifier = new CharClassifier2();
		this.flushHandler = flushHandler;
		if (direct)
		{
			this.stream = stream;
			// Truncation is possible only when buffered output starts at the end of a seekable
			// stream; startPosition is where Close cuts the stream back to.
			if (buffered && stream.CanSeek && stream.Position == stream.Length)
			{
				this.canTruncate = true;
				this.startPosition = stream.Position;
			}
		}
		else
		{
			this.sink = stream as ByteSink;
			this.sink.p(this);
		}
		this.buffered = buffered;
		this.pending = new char[512];
	}

	/// <summary>
	/// Hands on the bytes written since the last commit, position - committed. A borrowed sink
	/// region is reported by count through sink.c. A queue-owned region is committed into the queue
	/// and, if the queue was empty before, passed on at once unless buffering holds it. Otherwise
	/// it waits behind the older bytes for DrainQueue or the reader interface.
	/// </summary>
	private void FlushBuffer()
	{
		if (this.position == this.committed)
		{
			return;
		}
		if (!this.ownsBuffer)
		{
			this.sink.c(this.position - this.committed);
		}
		else
		{
			int queued = this.queue.Length();
			this.queue.Commit(this.position - this.committed);
			if (queued == 0)
			{
				byte[] data;
				int offset;
				int count;
				if (this.sink != null)
				{
					if (!this.buffered)
					{
						this.sink.q(out data, out offset, out count);
						if (count != 0)
						{
							count = this.queue.Read(data, offset, count);
							this.sink.c(count);
						}
					}
				}
				else if (!this.buffered || this.canTruncate)
				{
					while (this.queue.Length() != 0)
					{
						this.queue.Peek(out data, out offset, out count);
						this.stream.Write(data, offset, count);
						this.queue.Discard(count);
						this.flushHandler.f();
					}
				}
			}
		}
		this.committed = this.position;
	}

	/// <summary>
	/// Encodes chars[index..index+count) under the current state, refilling the region when room
	/// runs out, and returns count. Each pass handles one run: plain bytes, one escape, one
	/// backslash-u form, or a run of encoder characters.
	/// </summary>
	private int EncodeChars(char[] chars, int index, int count, bool flush)
	{
		int start = index;
		int end = index + count;
		while (start != end)
		{
			if (this.position == this.bufferEnd)
			{
				this.FlushBuffer();
				this.AcquireBuffer(16);
			}
			int i = start;
			char c = chars[i];
			// Characters within the ByteBuffer.aol table whose entry is 0 are copied as single
			// bytes, and the inner loop takes as many as fit.
			if (c < ByteBuffer.aol.Length)
			{
				if (ByteBuffer.aol[c] == 0)
				{
					this.buffer[this.position++] = (byte)c;
					i++;
					while (i != end && this.position != this.bufferEnd && (c = chars[i]) < ByteBuffer.aol.Length && ByteBuffer.aol[c] == 0)
					{
						this.buffer[this.position++] = (byte)c;
						i++;
					}
				}
				else
				{
					// Six bytes covers the longest escape below, backslash-p-a-r-CR-LF.
					if (this.bufferEnd - this.position < 6)
					{
						this.FlushBuffer();
						this.AcquireBuffer(16);
					}
					// In Escaped state each escape is doubled: a brace gets two backslashes, a
					// quote gets two, and a backslash becomes four instead of two.
					if (c == '{' || c == '}')
					{
						if (this.state == WriterState.Escaped)
						{
							this.buffer[this.position++] = 92;
						}
						this.buffer[this.position++] = 92;
						this.buffer[this.position++] = (byte)c;
					}
					else if (c == '\u00A0')
					{
						this.buffer[this.position++] = 32;
					}
					else if (c == '"')
					{
						if (this.state == WriterState.Escaped)
						{
							this.buffer[this.position++] = 92;
							this.buffer[this.position++] = 92;
						}
						this.buffer[this.position++] = 34;
					}
					else if (c == '\\')
					{
						if (this.state == WriterState.Escaped)
						{
							this.buffer[this.position++] = 92;
							this.buffer[this.position++] = 92;
						}
						this.buffer[this.position++] = 92;
						this.buffer[this.position++] = 92;
					}
					else if (this.state == WriterState.Chars && (c == '\r' || c == '\n'))
					{
						this.buffer[this.position++] = 92;
						this.buffer[this.position++] = 112;
						this.buffer[this.position++] = 97;
						this.buffer[this.position++] = 114;
						this.buffer[this.position++] = 13;
						this.buffer[this.position++] = 10;
						if (c == '\r' && i < end - 1 && chars[i + 1] == '\n')
						{
							i++;
						}
					}
					else
					{
						this.buffer[this.position++] = 92;
						this.buffer[this.position++] = 39;
						ByteBuffer.d(c, this.buffer, this.position);
						this.position += 2;
					}
					i++;
				}
			}
			else if (this.classifier.b(c))
			{
				// Eight bytes covers backslash, u, up to five digits and the closing question
				// mark. For code 8364, digits = 4 and the loop fills the slots right to left,
				// giving backslash-u-8364-?.
				if (this.bufferEnd - this.position < 8)
				{
					this.FlushBuffer();
					this.AcquireBuffer(16);
				}
				int code = c;
				int digits;
				if (code < 10)
				{
					digits = 1;
				}
				else if (code < 100)
				{
					digits = 2;
				}
				else if (code < 1000)
				{
					digits = 3;
				}
				else if (code < 10000)
				{
					digits = 4;
				}
				else
				{
					digits = 5;
				}
				this.buffer[this.position++] = 92;
				this.buffer[this.position++] = 117;
				int digitPos = this.position + digits;
				while (code != 0)
				{
					this.buffer[--digitPos] = (byte)(code % 10 + 48);
					code /= 10;
				}
				this.position += digits;
				this.buffer[this.position++] = 63;
				i++;
			}
			else
			{
				// Gathers every following character outside the table that also fails
				// classifier.b, so a single encoder pass covers the run.
				if (this.bufferEnd - this.position < 16)
				{
					this.FlushBuffer();
					this.AcquireBuffer(16);
				}
				do
				{
					i++;
				}
				while (i != end && (c = chars[i]) >= ByteBuffer.aol.Length && !this.classifier.b(c));
				if (this.encodedBytes == null)
				{
					this.encodedBytes = new byte[512];
				}
				// The encoder is flushed when the run ends before the input does or the caller
				// asked for a final flush; a run reaching the end of a non-final call keeps
				// encoder state for the next call.
				bool flushEncoder = i != end || flush;
				bool completed;
				do
				{
					int charsUsed;
					int bytesUsed;
					// Repeats until the run is consumed and, when flushing, the encoder reports
					// completion. Each output byte takes four bytes: backslash, apostrophe and two
					// from ByteBuffer.d.
					this.encoder.Convert(chars, start, i - start, this.encodedBytes, 0, this.encodedBytes.Length, flushEncoder, out charsUsed, out bytesUsed, out completed);
					this.encoderCompleted = flushEncoder && completed;
					for (int b = 0; b < bytesUsed; b++)
					{
						if (this.bufferEnd - this.position < 4)
						{
							this.FlushBuffer();
							this.AcquireBuffer(16);
						}
						this.buffer[this.position++] = 92;
						this.buffer[this.position++] = 39;
						ByteBuffer.d((char)this.encodedBytes[b], this.buffer, this.position);
						this.position += 2;
					}
					start += charsUsed;
				}
				while (start != i || (flushEncoder && !completed));
			}
			start = i;
		}
		return count;
	}

	/// <summary>
	/// Runs once. Buffering is turned off first so FlushBuffer and DrainQueue release held bytes.
	/// If the queue is still non-empty, sink.n is left for Skip to call once the reader empties it.
	/// </summary>
	public void Finish()
	{
		if (this.finished)
		{
			return;
		}
		this.buffered = false;
		this.FlushPending(true);
		this.FlushBuffer();
		this.DrainQueue();
		if (this.sink != null)
		{
			if (this.queue.Length() == 0)
			{
				this.sink.n();
			}
		}
		else
		{
			this.stream.Flush();
		}
		this.finished = true;
	}

	/// <summary>
	/// Returns false while buffering or when nothing is queued. For a sink it fills only one region
	/// from sink.q, so bytes may remain; for a stream it writes every chunk.
	/// </summary>
	private bool DrainQueue()
	{
		if (this.buffered || this.queue.Length() == 0)
		{
			return false;
		}
		byte[] data;
		int offset;
		int count;
		if (this.sink != null)
		{
			int available;
			this.sink.q(out data, out offset, out available);
			count = this.queue.Read(data, offset, available);
			this.sink.c(count);
		}
		else
		{
			while (this.queue.Length() != 0)
			{
				this.queue.Peek(out data, out offset, out count);
				this.stream.Write(data, offset, count);
				this.queue.Discard(count);
				this.flushHandler.f();
			}
		}
		return true;
	}

	/// <summary>
	/// Returns early when nothing is pending, unless this is a final call and the encoder has not
	/// completed a flush.
	/// </summary>
	private void FlushPending(bool final)
	{
		if (this.pendingCount == 0 && (!final || this.encoderCompleted))
		{
			return;
		}
		int consumed = this.EncodeChars(this.pending, 0, this.pendingCount, final);
		if (consumed == this.pendingCount)
		{
			this.pendingCount = 0;
		}
		else
		{
			this.pending[0] = this.pending[consumed];
			this.pendingCount = 1;
		}
	}

	/// <summary>
	/// Sets position = committed at the start of a region ending at bufferEnd. Unbuffered with a
	/// sink and an empty queue, it borrows the sink's region when it holds at least minimum bytes;
	/// otherwise it reserves minimum bytes in the queue. Borrowing only with an empty queue keeps
	/// new bytes from reaching the sink ahead of queued ones.
	/// </summary>
	private void AcquireBuffer(int minimum)
	{
		if (!this.buffered && this.sink != null && this.queue.Length() == 0)
		{
			int available;
			this.sink.q(out this.buffer, out this.committed, out available);
			this.bufferEnd = this.committed + available;
			if (available >= minimum)
			{
				this.ownsBuffer = false;
			}
			else
			{
				this.queue.Reserve(minimum, out this.buffer, out this.committed);
				this.bufferEnd = this.buffer.Length;
				this.ownsBuffer = true;
			}
		}
		else
		{
			this.queue.Reserve(minimum, out this.buffer, out this.committed);
			this.bufferEnd = this.buffer.Length;
			this.ownsBuffer = true;
		}
		this.position = this.committed;
	}

	/// <summary>
	/// Commits outstanding bytes first, then exposes the first queued chunk without removing it;
	/// the caller removes what it used through Skip.
	/// </summary>
	bool IPictureDataReader.TryReadPicture(out byte[] data, out int offset, out int count)
	{
		if (this.position != this.committed)
		{
			this.FlushBuffer();
		}
		if (this.queue.Length() != 0 && !this.buffered)
		{
			this.queue.Peek(out data, out offset, out count);
			return true;
		}
		data = null;
		offset = 0;
		count = 0;
		return false;
	}

	/// <summary>
	/// Once the queue empties, the region is closed so the next write calls AcquireBuffer and may
	/// borrow the sink's space again.
	/// </summary>
	void IPictureDataReader.Skip(int count)
	{
		this.queue.Discard(count);
		if (this.queue.Length() != 0)
		{
			return;
		}
		this.ownsBuffer = false;
		this.position = (this.committed = this.bufferEnd);
		if (this.finished)
		{
			this.sink.n();
		}
	}

	bool IPictureCursor.HasMore()
	{
		return this.buffered;
	}

	void IPictureCursor.Reset()
	{
		this.buffered = false;
		this.DrainQueue();
	}

	/// <summary>
	/// Drops queued and pending output and returns to Idle. A truncatable stream is rewound and cut
	/// back to startPosition. Clearing finished lets Finish run again.
	/// </summary>
	void IPictureCursor.Close()
	{
		this.finished = false;
		this.queue.Clear();
		this.pendingCount = 0;
		this.state = WriterState.Idle;
		this.needsDelimiter = false;
		if (this.sink == null && this.canTruncate)
		{
			this.stream.Position = this.startPosition;
			this.stream.SetLength(this.startPosition);
		}
		this.buffered = false;
	}

	/// <summary>
	/// The classifier's b check chooses which characters take the backslash-u form.
	/// </summary>
	public void SetEncoding(Encoding encoding)
	{
		this.classifier.a(encoding.CodePage);
		this.encoder = encoding.GetEncoder();
	}

	void IDisposable.Dispose()
	{
		if (this.queue != null && this.queue is IDisposable)
		{
			((IDisposable)this.queue).Dispose();
		}
		this.queue = null;
		this.stream = null;
		this.sink = null;
		this.pending = null;
		this.encodedBytes = null;
		this.encoder = null;
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Ends any text state with a final flush so pending characters come out first. lineLength
	/// resets when the last byte is CR or LF. Bytes that don't fit fill the remaining room, and
	/// AcquireBuffer takes the rest.
	/// </summary>
	public void WriteBytes(byte[] bytes, int offset, int count)
	{
		if (count == 0)
		{
			return;
		}
		if (this.state != WriterState.Idle)
		{
			this.FlushPending(true);
			this.state = WriterState.Idle;
		}
		byte last = bytes[offset + count - 1];
		if (last == 10 || last == 13)
		{
			this.lineLength = 0;
		}
		else
		{
			this.lineLength += count;
		}
		if (this.bufferEnd - this.position < count)
		{
			int room = this.bufferEnd - this.position;
			if (room != 0)
			{
				Buffer.BlockCopy(bytes, offset, this.buffer, this.position, room);
				this.position += room;
				offset += room;
				count -= room;
			}
			this.FlushBuffer();
			this.AcquireBuffer(count);
		}
		Buffer.BlockCopy(bytes, offset, this.buffer, this.position, count);
		this.position += count;
		this.needsDelimiter = false;
	}

	/// <summary>
	/// Writes each char as its low byte without escaping. Past 128 characters, a CR LF is appended
	/// when a delimiter is needed, the text doesn't end in LF and two bytes remain; the break then
	/// serves as the delimiter. Otherwise needsDelimiter makes the next text write start with a
	/// space.
	/// </summary>
	public void WriteStringInternal(string text, bool needsDelimiter)
	{
		if (this.state != WriterState.Idle)
		{
			this.FlushPending(true);
			this.state = WriterState.Idle;
		}
		int i = 0;
		if (this.bufferEnd - this.position < text.Length)
		{
			while (this.position != this.bufferEnd)
			{
				this.buffer[this.position++] = (byte)text[i];
				i++;
			}
			this.FlushBuffer();
			this.AcquireBuffer(text.Length - i);
		}
		while (i < text.Length)
		{
			this.buffer[this.position++] = (byte)text[i];
			i++;
		}
		this.lineLength += text.Length;
		if (this.lineLength > 128 && text[text.Length - 1] != '\n' && this.bufferEnd - this.position >= 2 && needsDelimiter)
		{
			this.buffer[this.position++] = 13;
			this.buffer[this.position++] = 10;
			this.lineLength = 0;
			needsDelimiter = false;
		}
		this.needsDelimiter = needsDelimiter;
	}

	public void WriteEscaped(string text)
	{
		this.WriteEscapedRange(text, 0, text.Length);
	}

	/// <summary>
	/// Pending characters are flushed before the state changes, because EncodeChars reads the state
	/// at flush time. The flush is final unless the writer was Raw. Text is then copied into
	/// pending in chunks, encoding whenever more remains.
	/// </summary>
	public void WriteEscapedRange(string text, int index, int count)
	{
		if (this.state != WriterState.Escaped || this.pendingCount > this.pending.Length - count)
		{
			if (this.state != WriterState.Idle)
			{
				this.FlushPending(this.state != WriterState.Raw);
			}
			else if (this.needsDelimiter)
			{
				this.WriteStringInternal(" ", false);
			}
			this.state = WriterState.Escaped;
		}
		this.lineLength += count;
		do
		{
			int chunk = Math.Min(count, this.pending.Length - this.pendingCount);
			text.CopyTo(index, this.pending, this.pendingCount, chunk);
			index += chunk;
			count -= chunk;
			this.pendingCount += chunk;
			if (count != 0)
			{
				this.FlushPending(false);
			}
		}
		while (count != 0);
	}

	/// <summary>
	/// Up to 64 characters are appended to pending; the state check has already flushed if they
	/// would not fit, and BlockCopy counts bytes, hence the factor 2. Larger inputs are encoded
	/// straight from the caller's array.
	/// </summary>
	public void WriteEscapedChars(char[] chars, int index, int count)
	{
		if (this.state != WriterState.Chars || this.pendingCount > this.pending.Length - count)
		{
			if (this.state != WriterState.Idle)
			{
				this.FlushPending(this.state != WriterState.Chars);
			}
			else if (this.needsDelimiter)
			{
				this.WriteStringInternal(" ", false);
			}
			this.state = WriterState.Chars;
		}
		this.lineLength += count;
		if (count <= 64)
		{
			Buffer.BlockCopy(chars, index * 2, this.pending, this.pendingCount * 2, count * 2);
			this.pendingCount += count;
			return;
		}
		if (this.pendingCount != 0)
		{
			this.FlushPending(false);
			if (this.pendingCount != 0)
			{
				this.pending[this.pendingCount++] = chars[index++];
				count--;
				this.FlushPending(false);
			}
		}
		int consumed = this.EncodeChars(chars, index, count, false);
		if (consumed == count)
		{
			this.pendingCount = 0;
		}
		else
		{
			this.pending[0] = this.pending[index + consumed];
			this.pendingCount = 1;
		}
	}

	/// <summary>
	/// For -12, rest goes -12, -1, 0, so digits = 2; a minus is written, then the digits fill two
	/// slots right to left. Room for name, digits, sign and CR LF is reserved first. Up to 128
	/// characters on the line, following text gets a separating space; beyond that a CR LF ends the
	/// line.
	/// </summary>
	public void WriteNamedInt(string name, int value)
	{
		if (this.state != WriterState.Idle)
		{
			this.FlushPending(true);
			this.state = WriterState.Idle;
		}
		int digits = 0;
		int rest = value;
		do
		{
			digits++;
		}
		while ((rest /= 10) != 0);
		if (this.bufferEnd - this.position < name.Length + digits + 1 + 2)
		{
			this.FlushBuffer();
			this.AcquireBuffer(name.Length + digits + 1 + 2);
		}
		for (int i = 0; i < name.Length; i++)
		{
			this.buffer[this.position++] = (byte)name[i];
		}
		if (value < 0)
		{
			this.buffer[this.position++] = 45;
			value = -value;
		}
		this.position += digits;
		int digitPos = this.position;
		do
		{
			this.buffer[--digitPos] = (byte)(value % 10 + 48);
		}
		while ((value /= 10) != 0);
		this.lineLength += name.Length + digits + 1;
		if (this.lineLength <= 128)
		{
			this.needsDelimiter = true;
			return;
		}
		this.buffer[this.position++] = 13;
		this.buffer[this.position++] = 10;
		this.lineLength = 0;
		this.needsDelimiter = false;
	}

	public void WriteRaw(string text)
	{
		this.WriteRawRange(text, 0, text.Length);
	}

	/// <summary>
	/// Works like WriteEscapedChars, but in Raw state.
	/// </summary>
	public void WriteRawChars(char[] chars, int index, int count)
	{
		if (this.state != WriterState.Raw || this.pendingCount > this.pending.Length - count)
		{
			if (this.state != WriterState.Idle)
			{
				this.FlushPending(this.state != WriterState.Raw);
			}
			else if (this.needsDelimiter)
			{
				this.WriteStringInternal(" ", false);
			}
			this.state = WriterState.Raw;
		}
		this.lineLength += count;
		if (count <= 64)
		{
			Buffer.BlockCopy(chars, index * 2, this.pending, this.pendingCount * 2, count * 2);
			this.pendingCount += count;
			return;
		}
		if (this.pendingCount != 0)
		{
			this.FlushPending(false);
			if (this.pendingCount != 0)
			{
				this.pending[this.pendingCount++] = chars[index++];
				count--;
				this.FlushPending(false);
			}
		}
		int consumed = this.EncodeChars(chars, index, count, false);
		if (consumed == count)
		{
			this.pendingCount = 0;
		}
		else
		{
			this.pending[0] = this.pending[index + consumed];
			this.pendingCount = 1;
		}
	}

	public void WriteRawRange(string text, int index, int count)
	{
		if (this.state != WriterState.Raw || this.pendingCount > this.pending.Length - count)
		{
			if (this.state != WriterState.Idle)
			{
				this.FlushPending(this.state != WriterState.Raw);
			}
			else if (this.needsDelimiter)
			{
				this.WriteStringInternal(" ", false);
			}
			this.state = WriterState.Raw;
		}
		this.lineLength += count;
		while (count != 0)
		{
			int chunk = Math.Min(count, this.pending.Length - this.pendingCount);
			text.CopyTo(index, this.pending, this.pendingCount, chunk);
			index += chunk;
			count -= chunk;
			this.pendingCount += chunk;
			if (count != 0)
			{
				this.FlushPending(false);
			}
		}
	}

	/// <summary>
	/// True while buffering, in stream mode, or when nothing is queued.
	/// </summary>
	public bool IsEmpty()
	{
		return this.buffered || this.sink == null || this.queue.Length() == 0;
	}

	public int GetLineLength()
	{
		return this.lineLength;
	}

	public void SetLineLength(int value)
	{
		this.lineLength = value;
	}

	/// <summary>
	/// Holds bytes that could not go straight out; write regions are reserved in it.
	/// </summary>
	private ByteQueue queue;

	private CharClassifier2 classifier;

	private byte[] encodedBytes;

	private Encoder encoder;

	private bool encoderCompleted;

	private bool finished;

	private bool needsDelimiter;

	/// <summary>
	/// Bytes between committed and position are written but not handed on; committed &lt;= position
	/// &lt;= bufferEnd.
	/// </summary>
	private byte[] buffer;

	private int position;

	private int bufferEnd;

	private int committed;

	/// <summary>
	/// True when the region was reserved from the queue, false when borrowed from the sink.
	/// </summary>
	private bool ownsBuffer;

	private FlushHandler flushHandler;

	private ByteSink sink;

	private Stream stream;

	/// <summary>
	/// While true, queued bytes are held back; Finish, Reset and Close clear it.
	/// </summary>
	private bool buffered;

	private bool canTruncate;

	private long startPosition;

	private int lineLength;

	/// <summary>
	/// Characters waiting for EncodeChars; pendingCount counts those in use.
	/// </summary>
	private char[] pending;

	private int pendingCount;

	private WriterState state;

	/// <summary>
	/// Idle means no text run is open; the other states choose how EncodeChars escapes braces,
	/// quotes, backslashes and line breaks.
	/// </summary>
	private enum WriterState
	{
		Idle,
		Raw,
		Escaped,
		Chars
	}
}
