/*
 * Exposes a StringBuilder as a readable, writable, seekable Stream that maps one byte to one char:
 * writes widen each byte to a char, and reads narrow each char to its low byte. A single position
 * field is shared by Read, Write and Seek. Length is the builder's length, while Position and
 * SetLength are bounded by its capacity.
 */
using System;
using System.IO;
using System.Text;

internal sealed partial class StringBuilderStream : Stream
{
	private StringBuilder builder;

	private int position;

	public override string ToString()
	{
		return builder.ToString();
	}

	public StringBuilderStream()
		: this(16)
	{
	}

	public StringBuilderStream(int capacity)
	{
		if (capacity < 0)
		{
			throw new ArgumentOutOfRangeException("capacity");
		}
		builder = new StringBuilder(capacity);
	}

	public StringBuilderStream(string value)
		: this(value, 16)
	{
	}

	public StringBuilderStream(string value, int startIndex, int length, int capacity)
	{
		builder = new StringBuilder(value, startIndex, length, capacity);
	}

	public StringBuilderStream(StringBuilder builder)
	{
		// Wraps the caller's builder by reference, so stream writes show up in it and its own
		// edits show up in later reads.
		this.builder = builder;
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
		if (position >= Length)
		{
			return 0;
		}
		int num = 0;
		while (num < count)
		{
			if (position < Length)
			{
				char c = builder[position];
				// The cast keeps only the low 8 bits, e.g. 'A' (65) reads as 65 but U+0141 reads
				// as 0x41.
				buffer[offset + num] = (byte)c;
				Position++;
				num++;
				continue;
			}
			return num;
		}
		return num;
	}

	public override long Seek(long offset, SeekOrigin origin)
	{
		switch (origin)
		{
		case SeekOrigin.Begin:
			// Only Begin goes through the Position setter's range checks; Current and End write
			// the field directly.
			Position = offset;
			break;
		case SeekOrigin.Current:
			position += (int)offset;
			break;
		case SeekOrigin.End:
			position = builder.Length + (int)offset;
			break;
		}
		return Position;
	}

	public override void SetLength(long value)
	{
		if (value < 0)
		{
			throw new ArgumentOutOfRangeException("value");
		}
		if (value > builder.Capacity)
		{
			throw new ArgumentOutOfRangeException("value");
		}
		builder.Length = (int)value;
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
		// Writing past the end first extends the builder, which fills the gap with '\0' chars.
		if (position > builder.Length)
		{
			builder.Length = position;
		}
		for (int i = 0; i < count; i++)
		{
			// Existing chars are overwritten and the rest appended, e.g. writing 'A','B' at
			// position 1 of "xyz" gives "xAB" and leaves position at 3.
			if (position + i < builder.Length)
			{
				builder[position + i] = (char)buffer[offset + i];
			}
			else
			{
				builder.Append((char)buffer[offset + i]);
			}
		}
		position += count;
	}

	public override bool CanRead => true;

	public override bool CanSeek => true;

	public override bool CanWrite => true;

	public override long Length => builder.Length;

	public override long Position
	{
		get
		{
			return position;
		}
		set
		{
			if (value > builder.Capacity)
			{
				throw new ArgumentOutOfRangeException("Position");
			}
			if (value < 0)
			{
				throw new ArgumentOutOfRangeException("Position");
			}
			position = (int)value;
		}
	}
}
