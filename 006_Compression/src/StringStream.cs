/*
 * Exposes a StringBuilder's text as a seekable byte stream whose bytes are that text encoded with
 * the chosen encoding, UTF-16 little-endian unless another is given. No byte buffer is kept:
 * Length, Read and Seek from End encode the whole current text again on each call, so the stream
 * always reflects what the builder holds. Write decodes incoming bytes, appends them as text and
 * leaves the position at the new end.
 */
using System;
using System.IO;
using System.Text;

internal sealed class StringStream : Stream
{
	public StringStream()
		: this(16)
	{
	}

	/// <summary>
	/// Chains to a 16-character builder, then replaces the UTF-16 encoding that constructor set.
	/// </summary>
	public StringStream(Encoding encoding)
		: this(16)
	{
		if (encoding == null)
		{
			throw new ArgumentNullException("encoding");
		}
		this.encoding = encoding;
	}

	public StringStream(int capacity)
	{
		if (capacity < 0)
		{
			throw new ArgumentOutOfRangeException("capacity");
		}
		this.encoding = Encoding.Unicode;
		this.builder = new StringBuilder(capacity);
	}

	public StringStream(int capacity, Encoding encoding)
	{
		if (capacity < 0)
		{
			throw new ArgumentOutOfRangeException("capacity");
		}
		if (encoding == null)
		{
			throw new ArgumentNullException("encoding");
		}
		this.encoding = encoding;
		this.builder = new StringBuilder(capacity);
	}

	public StringStream(string s)
		: this(s, 16)
	{
	}

	public StringStream(string s, Encoding encoding)
		: this(s, 16)
	{
		if (encoding == null)
		{
			throw new ArgumentNullException("encoding");
		}
		this.encoding = encoding;
	}

	public StringStream(string s, int capacity)
	{
		this.encoding = Encoding.Unicode;
		this.builder = new StringBuilder(s, capacity);
	}

	public StringStream(string s, int capacity, Encoding encoding)
	{
		if (encoding == null)
		{
			throw new ArgumentNullException("encoding");
		}
		this.encoding = encoding;
		this.builder = new StringBuilder(s, capacity);
	}

	public StringStream(string value, int startIndex, int length, int capacity)
	{
		this.encoding = Encoding.Unicode;
		this.builder = new StringBuilder(value, startIndex, length, capacity);
	}

	public StringStream(StringBuilder builder)
	{
		// The caller's builder is stored by reference, so later edits to it change what this
		// stream reads; the encoding keeps the field's UTF-16 default.
		this.builder = builder;
	}

	public Encoding GetEncoding()
	{
		return this.encoding;
	}

	public override string ToString()
	{
		return this.builder.ToString();
	}

	public override bool CanRead
	{
		get
		{
			// Reading is always supported; Read returns 0 once no unread bytes remain.
			return true;
		}
	}

	public override bool CanSeek
	{
		get
		{
			return true;
		}
	}

	public override bool CanWrite
	{
		get
		{
			return true;
		}
	}

	public override long Length
	{
		get
		{
			// Counted in encoded bytes, not characters: with UTF-16, "ab" gives 4.
			return (long)this.encoding.GetByteCount(this.builder.ToString());
		}
	}

	public override long Position
	{
		get
		{
			return (long)this.position;
		}
		set
		{
			if (value < 0L || value > (long)this.builder.Capacity)
			{
				throw new ArgumentOutOfRangeException("Position");
			}
			this.position = (int)value;
		}
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException();
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException("count");
		}
		if (buffer.Length - offset < count)
		{
			throw new ArgumentException("(buffer.Length - offset) < count");
		}
		// Each call encodes the full text once, then copies bytes from the position until count is
		// met or the end is reached; for "ab" in UTF-16 at position 0, a count of 10 copies 4
		// bytes and returns 4, and the next call returns 0.
		if (this.position >= this.Length)
		{
			return 0;
		}
		int num = 0;
		byte[] bytes = this.encoding.GetBytes(this.builder.ToString());
		while (num < count)
		{
			if (this.position >= this.Length)
			{
				return num;
			}
			buffer[offset + num] = bytes[this.position];
			this.position++;
			num++;
		}
		return num;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		switch (origin)
		{
		case SeekOrigin.Begin:
			this.Position = offset;
			break;
		case SeekOrigin.Current:
			// Current and End set the field directly, so unlike Begin they skip the range check in
			// the Position setter.
			this.position += (int)offset;
			break;
		case SeekOrigin.End:
			// The offset is added to the encoded byte length: Seek(-2, End) on "ab" in UTF-16
			// gives 2.
			this.position = this.encoding.GetByteCount(this.builder.ToString()) + (int)offset;
			break;
		}
		return this.Position;
	}

	public override void SetLength(long value)
	{
		if (value < 0L || value > (long)this.builder.Capacity)
		{
			throw new ArgumentOutOfRangeException("value");
		}
		// The value is applied as the builder's character count, so shortening cuts whole
		// characters.
		this.builder.Length = (int)value;
	}

	public override void Flush()
	{
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException();
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException("count");
		}
		if (buffer.Length - offset < count)
		{
			throw new ArgumentException("(buffer.Length - offset) < count");
		}
		// Writes always append whatever the position: it first jumps to the current end, then
		// moves past count bytes, so writing 4 bytes to "ab" in UTF-16 leaves it at 8.
		this.position = this.encoding.GetByteCount(this.builder.ToString());
		this.builder.Append(this.encoding.GetString(buffer, offset, count));
		this.position += count;
	}

	private StringBuilder builder;
	private int position;

	private Encoding encoding = Encoding.Unicode;
}
