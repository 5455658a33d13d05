/*
 * Presents a StringBuilder as a Stream. Reads turn each character from the current position onward
 * into one byte, and writes decode bytes as ASCII and append the resulting text to the builder.
 * Length is the builder's length, and the position is a separate int index.
 */
using System;
using System.Text;
using System.IO;

internal sealed partial class StringStream : Stream
{
	private StringBuilder builder;
	private int position;
	private Encoding encoding = Encoding.ASCII;

	public StringStream()
		: this(16)
	{
	}

	public StringStream(int capacity)
	{
		if (capacity < 0)
			throw new ArgumentOutOfRangeException("capacity");

		builder = new StringBuilder(capacity);
	}

	public StringStream(string value)
		: this(value, 16)
	{
	}

	/// <summary>
	/// Copies length characters of value, starting at start, into a new builder with the given
	/// capacity.
	/// </summary>
	public StringStream(string value, int start, int length, int capacity)
	{
		builder = new StringBuilder(value, start, length, capacity);
	}

	/// <summary>
	/// Stores the caller's builder itself, so writes through this stream also change that builder.
	/// </summary>
	public StringStream(StringBuilder builder)
	{
		this.builder = builder;
	}

	public override string ToString()
	{
		return builder.ToString();
	}

	public override bool CanSeek
	{
		get
		{
			if (this.Position >= this.Length)
				return false;

			return true;
		}
	}

	public override bool CanRead
	{
		get { return true; }
	}

	public override bool CanWrite
	{
		get { return true; }
	}

	public override long Length
	{
		get { return builder.Length; }
	}

	public override long Position
	{
		get { return position; }
		set
		{
			if (value > builder.Capacity)
				throw new ArgumentOutOfRangeException("Position");

			if (value < 0)
				throw new ArgumentOutOfRangeException("Position");

			position = (int)value;
		}
	}

	public override int Read(byte[] bytes, int offset, int count)
	{
		if (bytes == null)
			throw new ArgumentNullException();

		if (offset < 0)
			throw new ArgumentOutOfRangeException("offset");

		if (count < 0)
			throw new ArgumentOutOfRangeException("count");

		if (bytes.Length - offset < count)
			throw new ArgumentException("(buffer.Length - offset) < count");

		// At or past the end, the read returns 0 without touching the buffer.
		if (this.position >= this.Length)
			return 0;

		int num;
		// Copies until count bytes are done or the text ends; for example, with text "abc",
		// position 1 and count 5, two bytes are copied and 2 is returned.
		for (num = 0; this.position < this.Length && num < count; num++)
		{
			char c = builder[position];

			bytes[offset + num] = (byte)c;

			this.Position += 1L;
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
				position += (int)offset;
				break;
			case SeekOrigin.End:
				position = builder.Length + (int)offset;
				break;
		}

		return this.Position;
	}

	public override void SetLength(long value)
	{
		if (value > builder.Capacity)
			throw new ArgumentOutOfRangeException("value");

		if (value < 0)
			throw new ArgumentOutOfRangeException("value");

		builder.Length = (int)value;
	}

	public override void Flush()
	{
	}

	public override void Write(byte[] bytes, int offset, int count)
	{
		if (bytes == null)
			throw new ArgumentNullException();

		if (offset < 0)
			throw new ArgumentOutOfRangeException("offset");

		if (count < 0)
			throw new ArgumentOutOfRangeException("count");

		if (bytes.Length - offset < count)
			throw new ArgumentException("(buffer.Length - offset) < count");

		// The bytes are decoded with the ASCII encoding and appended at the end of the builder,
		// after which the position advances by count.
		builder.Append(encoding.GetString(bytes, offset, count));

		position += count;
	}
}
