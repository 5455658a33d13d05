/*
 * Wraps one byte array as a BinaryAccessor and reads and writes values at byte offsets chosen by
 * the caller, using BitConverter, so multi-byte values take the machine's byte order. ClearAt can
 * grow the array, SetBuffer replaces it, Commit zeroes it, and Flush or ReleaseResources drop it;
 * once the array is dropped, IsReadOnly reports true. CopyTo2 moves data to another accessor by
 * handing this array to that accessor's WriteByteRange.
 */
using System;
using System.IO;

internal class ByteBuffer : BinaryAccessor {
	// Fields
	private byte[] buffer;

	// Constructors
	internal ByteBuffer(): this(new byte[128]) { }

	/// <summary>
	/// The array is kept by reference, not copied, so later writes show up in the caller's array.
	/// </summary>
	internal ByteBuffer(byte[] data) {
		if (data == null)
		{
			throw new ArgumentNullException(Module.Decode("", 2));
		}
		this.buffer = data;
	}

	// Methods
	internal override void Flush()
	{
		this.buffer = null;
	}

	internal override void FillRange(int destination, int source, int count)
	{
		Buffer.BlockCopy(this.buffer, source, this.buffer, destination, count);
	}

	internal override void WriteBytes(int offset, byte[] target, int targetOffset, int count)
	{
		Buffer.BlockCopy(this.buffer, offset, target, targetOffset, count);
	}

	/// <summary>
	/// Counts of zero or less are skipped here, so the target's argument checks never see them.
	/// </summary>
	internal override void CopyTo2(int offset, BinaryAccessor target, int targetOffset, int count)
	{
		if (count > 0)
		{
			target.WriteByteRange(targetOffset, this.buffer, offset, count);
		}
	}

	internal override BinaryAccessor Duplicate()
	{
		return new ByteBuffer();
	}

	/// <summary>
	/// Grows only. When the current length already reaches capacity, nothing changes. Otherwise a
	/// zeroed array of exactly capacity bytes replaces the old one, with the old bytes copied to
	/// its start. A null buffer counts as length 0.
	/// </summary>
	internal override void ClearAt(int capacity)
	{
		int length = (this.buffer == null) ? 0 : this.buffer.Length;
		if (length >= capacity)
		{
			return;
		}
		byte[] array = new byte[capacity];
		if (length > 0)
		{
			Buffer.BlockCopy(this.buffer, 0, array, 0, length);
		}
		this.buffer = array;
	}

	internal override void SetRange(int destination, int source, int count)
	{
		Buffer.BlockCopy(this.buffer, source, this.buffer, destination, count);
	}

	internal override void ReleaseResources()
	{
		this.buffer = null;
	}

	internal override void ReadInto(BinaryReader reader, int offset, int count, byte[] scratch)
	{
		reader.Read(this.buffer, offset, count);
	}

	internal override byte ReadByte(int offset)
	{
		return this.buffer[offset];
	}

	internal override short ReadInt16(int offset)
	{
		return BitConverter.ToInt16(this.buffer, offset);
	}

	internal override int ReadInt32(int offset)
	{
		return BitConverter.ToInt32(this.buffer, offset);
	}

	internal override long ReadInt64(int offset)
	{
		return BitConverter.ToInt64(this.buffer, offset);
	}

	/// <summary>
	/// count is a number of bytes. With no encoding given, unicode selects UTF-16 little-endian and
	/// false selects ASCII.
	/// </summary>
	internal override string ReadString(int offset, int count, System.Text.Encoding encoding, bool unicode)
	{
		if (encoding == null)
		{
			System.Text.Encoding defaultEncoding;
			if (!unicode)
			{
				defaultEncoding = System.Text.Encoding.ASCII;
			}
			else
			{
				defaultEncoding = System.Text.Encoding.Unicode;
			}
			encoding = defaultEncoding;
		}
		return encoding.GetString(this.buffer, offset, count);
	}

	internal void SetBuffer(byte[] data)
	{
		if (data == null)
		{
			throw new ArgumentNullException(Module.Decode("", 2));
		}
		this.buffer = data;
	}

	/// <summary>
	/// Changes one bit and keeps the rest of the byte. With 0x04 stored, setting bit 1 gives 0x06,
	/// and clearing bit 2 after that gives 0x02.
	/// </summary>
	internal override void WriteBool(int offset, bool value, int bit)
	{
		if (bit < 0 || bit > 7)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 9), bit, Module.Decode("", 9));
		}
		if (value)
		{
			this.buffer[offset] = (byte)(this.buffer[offset] | (1 << bit));
		}
		else
		{
			this.buffer[offset] = (byte)(this.buffer[offset] & ~(1 << bit));
		}
	}

	internal override void WriteByte(int offset, byte value)
	{
		this.buffer[offset] = value;
	}

	/// <summary>
	/// A zero count returns before any check, so a null source is accepted in that case. Only the
	/// source range is validated here; the destination range is left to Buffer.BlockCopy.
	/// </summary>
	internal override void WriteByteRange(int offset, byte[] source, int sourceOffset, int count)
	{
		if (count == 0)
		{
			return;
		}
		if (source == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
		if (sourceOffset < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 8), sourceOffset, Module.Decode("", 8));
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 8), count, Module.Decode("", 8));
		}
		if (sourceOffset + count > source.Length)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 8), Module.Decode("", 8));
		}
		Buffer.BlockCopy(source, sourceOffset, this.buffer, offset, count);
	}

	internal override void WriteDouble(int offset, double value)
	{
		byte[] bytes = BitConverter.GetBytes(value);
		bytes.CopyTo(this.buffer, offset);
	}

	internal override void WriteInt16(int offset, short value)
	{
		byte[] bytes = BitConverter.GetBytes(value);
		bytes.CopyTo(this.buffer, offset);
	}

	internal override void WriteInt32(int offset, int value)
	{
		byte[] bytes = BitConverter.GetBytes(value);
		bytes.CopyTo(this.buffer, offset);
	}

	internal override void WriteInt64(int offset, long value)
	{
		byte[] bytes = BitConverter.GetBytes(value);
		bytes.CopyTo(this.buffer, offset);
	}

	internal override void WriteTo(BinaryWriter writer, int offset, int count, byte[] scratch)
	{
		if (writer == null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		writer.Write(this.buffer, offset, count);
	}

	/// <summary>
	/// Writes a marker byte (1 for UTF-16, 0 for ASCII) followed by the encoded text, with no
	/// length, and moves offset past both. For example, "AB" as UTF-16 advances offset by 5 and as
	/// ASCII by 3. Null or empty text writes nothing, not even the marker, and leaves offset
	/// unchanged.
	/// </summary>
	internal override void WriteStringWithFlag(ref int offset, string text, bool unicode)
	{
		if (text == null || text.Length == 0)
		{
			return;
		}
		System.Text.Encoding encoding = unicode ? System.Text.Encoding.Unicode : System.Text.Encoding.ASCII;
		byte[] array = encoding.GetBytes(text);
		this.buffer[offset] = unicode ? (byte)1 : (byte)0;
		offset = offset + 1;
		int count = array.Length;
		Buffer.BlockCopy(array, 0, this.buffer, offset, count);
		offset = offset + count;
	}

	internal override void WriteUInt16(int offset, ushort value)
	{
		byte[] bytes = BitConverter.GetBytes(value);
		bytes.CopyTo(this.buffer, offset);
	}

	/// <summary>
	/// Zeroes every byte but keeps the array and its length.
	/// </summary>
	internal override void Commit()
	{
		int index = 0;
		int length = this.buffer.Length;
		while (index < length)
		{
			this.buffer[index] = 0;
			index++;
		}
	}

	internal override int Size
	{
		get
		{
			return this.buffer.Length;
		}
	}

	/// <summary>
	/// Returns the live array, not a copy.
	/// </summary>
	internal byte[] GetBuffer
	{
		get
		{
			return this.buffer;
		}
	}

	internal override bool IsReadOnly
	{
		get
		{
			if (this.buffer != null)
			{
				return false;
			}
			return true;
		}
	}
}
