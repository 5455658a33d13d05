/*
 * Presents a StringBuilder as a seekable byte stream. Reads encode the whole current text with the
 * chosen encoding, UTF-16 by default, and copy bytes from the current position. Writes decode the
 * given bytes and always append them at the end of the text, whatever the position. Length,
 * Position and SetLength all count encoded bytes, not characters. Each Read, Length query and End
 * seek re-encodes the full text, so their cost grows with the text.
 */
using System;
using System.IO;
using System.Text;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
	internal sealed class EncodedStringStream : Stream
	{
		private StringBuilder builder;

		private int position;

		/// <summary>
		/// Constructors that take no encoding reset or keep this UTF-16 default.
		/// </summary>
		private Encoding encoding = Encoding.Unicode;

		public EncodedStringStream() : this(16)
		{
		}

		/// <summary>
		/// Chains to the capacity constructor first, which sets UTF-16, and then replaces the
		/// encoding.
		/// </summary>
		public EncodedStringStream(Encoding encoding) : this(16)
		{
			if (encoding == null)
			{
				throw new ArgumentNullException("encoding");
			}
			this.encoding = encoding;
		}

		public EncodedStringStream(int capacity)
		{
			if (capacity < 0)
			{
				throw new ArgumentOutOfRangeException("capacity");
			}
			encoding = Encoding.Unicode;
			builder = new StringBuilder(capacity);
		}

		public EncodedStringStream(int capacity, Encoding encoding)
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
			builder = new StringBuilder(capacity);
		}

		public EncodedStringStream(string value) : this(value, 16)
		{
		}

		public EncodedStringStream(string value, Encoding encoding) : this(value, 16)
		{
			if (encoding == null)
			{
				throw new ArgumentNullException("encoding");
			}
			this.encoding = encoding;
		}

		public EncodedStringStream(string value, int capacity)
		{
			encoding = Encoding.Unicode;
			builder = new StringBuilder(value, capacity);
		}

		public EncodedStringStream(string value, int capacity, Encoding encoding)
		{
			if (encoding == null)
			{
				throw new ArgumentNullException("encoding");
			}
			this.encoding = encoding;
			builder = new StringBuilder(value, capacity);
		}

		public EncodedStringStream(string value, int startIndex, int length, int capacity)
		{
			encoding = Encoding.Unicode;
			builder = new StringBuilder(value, startIndex, length, capacity);
		}

		/// <summary>
		/// Keeps the caller's builder itself, so changes made through either one show in the other;
		/// the encoding stays UTF-16.
		/// </summary>
		public EncodedStringStream(StringBuilder builder)
		{
			this.builder = builder;
		}

		public Encoding GetEncoding()
		{
			return encoding;
		}

		public override string ToString()
		{
			return builder.ToString();
		}

		public override bool CanRead
		{
			get
			{
				// CanRead reports capability; a read at the end simply returns 0.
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
				// Recomputed from the current text on every call; under UTF-16 the text "ab" gives
				// 4.
				return encoding.GetByteCount(builder.ToString());
			}
		}

		public override long Position
		{
			get
			{
				return position;
			}
			set
			{
				// The position is a byte offset held in an int.
				if (value < 0L || value > int.MaxValue)
				{
					throw new ArgumentOutOfRangeException("Position");
				}
				position = (int)value;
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
			// A read at or past the end returns 0, the stream's end-of-data signal.
			if (position >= Length)
			{
				return 0;
			}
			int num;
			byte[] bytes = encoding.GetBytes(builder.ToString());
			// Copies at most count bytes and stops early at the end. With 4 bytes, position 3 and
			// count 10, one byte is copied and 1 is returned.
			for (num = 0; num < count && position < Length; num++)
			{
				buffer[offset + num] = bytes[position];
				position++;
			}
			return num;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Begin:
				{
					Position = offset;
					break;
				}
				case SeekOrigin.Current:
				{
					// The Current and End cases set the field directly rather than through the
					// Position setter.
					position += (int)offset;
					break;
				}
				case SeekOrigin.End:
				{
					// End is measured from the encoded byte count, so an offset of -2 on 4 bytes
					// lands on position 2.
					position = encoding.GetByteCount(builder.ToString()) + (int)offset;
					break;
				}
			}
			return Position;
		}

		public override void SetLength(long value)
		{
			if (value < 0L || value > int.MaxValue)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			// SetLength counts encoded bytes, like Length and Position.
			byte[] bytes = encoding.GetBytes(builder.ToString());
			// Array.Resize drops trailing bytes or pads with zero bytes, and the result is then
			// decoded back into text.
			Array.Resize(ref bytes, (int)value);
			// Clearing the builder and re-appending to it replaces the text while keeping the same
			// builder object.
			builder.Length = 0;
			builder.Append(encoding.GetString(bytes));
		}

		/// <summary>
		/// Nothing is buffered here, because every write goes straight into the builder.
		/// </summary>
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
			// The bytes are decoded with the stream's encoding, and the position then moves
			// forward by the byte count, not the character count.
			builder.Append(encoding.GetString(buffer, offset, count));
			position += count;
		}
	}
}
