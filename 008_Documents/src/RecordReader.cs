using System;
using System.Text;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Reads little-endian values from a ByteSource at an absolute position. A read that runs past the
/// end of the source returns null and leaves the position where it was. The position after a read
/// is the end position of the segment served, so reads across the gaps of a MultiSegmentSource
/// (the headers of CONTINUE records) skip them.
/// </summary>
internal class RecordReader
{
	private ByteSource source;
	private ulong position;

	public RecordReader(ByteSource source)
	{
		this.source = source;
		this.position = (ulong)source.GetStartPosition();
		MultiSegmentSource segments = source as MultiSegmentSource;
		if (segments != null)
		{
			segments.SetOwner(this);
		}
	}

	/// <summary>
	/// Reads length bytes of data from offset on; positions run from 0.
	/// </summary>
	public RecordReader(byte[] data, long offset, long length)
		: this(new SingleSegmentSource(data, offset, length, 0L))
	{
	}

	public ByteSource GetSource()
	{
		return this.source;
	}

	public ByteSource f()
	{
		return this.source;
	}

	public ulong GetPosition()
	{
		return this.position;
	}

	public ulong GetOffset()
	{
		return this.position;
	}

	public ulong i()
	{
		return this.position;
	}

	public void SetPosition(ulong value)
	{
		this.position = value;
	}

	public void ab(ulong value)
	{
		this.position = value;
	}

	/// <summary>The position just past the last byte of the source.</summary>
	public ulong SourceEndPosition()
	{
		return (ulong)(this.source.GetStartPosition() + this.source.GetLength());
	}

	/// <summary>True when count bytes can be read from the position.</summary>
	public bool HasBytes(ulong count)
	{
		return this.source.HasBytes((long)this.position, count);
	}

	/// <summary>True when count bytes can be read; available tells how many can.</summary>
	public bool TryGetAvailable(ulong count, out ulong available)
	{
		return this.source.TryGetAvailable((long)this.position, count, out available);
	}

	private ByteSegment Peek(ulong offset, ulong count)
	{
		if (count == 0 || !this.source.HasBytes((long)this.position, offset + count))
		{
			return null;
		}
		return this.source.GetSegment((long)this.position, (long)(offset + count));
	}

	private byte[] PeekBytes(ulong offset, ulong count)
	{
		ByteSegment segment = this.Peek(offset, count);
		if (segment == null)
		{
			return null;
		}
		byte[] bytes = new byte[count];
		Buffer.BlockCopy(segment.GetData(), (int)(segment.GetOffset() + (long)offset), bytes, 0, (int)count);
		return bytes;
	}

	public byte[] ReadBytes(ulong count)
	{
		if (count == 0)
		{
			return new byte[0];
		}
		ByteSegment segment = this.Peek(0, count);
		if (segment == null)
		{
			return null;
		}
		byte[] bytes = new byte[count];
		Buffer.BlockCopy(segment.GetData(), (int)segment.GetOffset(), bytes, 0, (int)count);
		this.position = (ulong)segment.GetEndPosition();
		return bytes;
	}

	public byte[] ReadBytes(int count)
	{
		return this.ReadBytes((ulong)count);
	}

	public byte[] aa(ulong count)
	{
		return this.ReadBytes(count);
	}

	public sbyte[] ReadSBytes(ulong count)
	{
		byte[] bytes = this.ReadBytes(count);
		if (bytes == null)
		{
			return null;
		}
		sbyte[] result = new sbyte[bytes.Length];
		Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
		return result;
	}

	public byte? ReadByte()
	{
		byte[] bytes = this.ReadBytes(1UL);
		return bytes == null ? null : new byte?(bytes[0]);
	}

	public byte? ak()
	{
		return this.ReadByte();
	}

	public sbyte? ReadSByte()
	{
		byte? value = this.ReadByte();
		return value.HasValue ? new sbyte?((sbyte)value.Value) : null;
	}

	public sbyte? ReadSByteBits()
	{
		return this.ReadSByte();
	}

	public short? ReadInt16()
	{
		byte[] bytes = this.ReadBytes(2UL);
		return bytes == null ? null : new short?(BitConverter.ToInt16(bytes, 0));
	}

	public ushort? ReadUInt16()
	{
		byte[] bytes = this.ReadBytes(2UL);
		return bytes == null ? null : new ushort?(BitConverter.ToUInt16(bytes, 0));
	}

	public int? ReadInt32()
	{
		byte[] bytes = this.ReadBytes(4UL);
		return bytes == null ? null : new int?(BitConverter.ToInt32(bytes, 0));
	}

	/// <summary>The 32-bit value at the position, without moving.</summary>
	public int? PeekInt32()
	{
		byte[] bytes = this.PeekBytes(0UL, 4UL);
		return bytes == null ? null : new int?(BitConverter.ToInt32(bytes, 0));
	}

	public int? ReadInteger()
	{
		return this.ReadInt32();
	}

	public uint? ReadUInt32()
	{
		byte[] bytes = this.ReadBytes(4UL);
		return bytes == null ? null : new uint?(BitConverter.ToUInt32(bytes, 0));
	}

	public long? ReadInt64()
	{
		byte[] bytes = this.ReadBytes(8UL);
		return bytes == null ? null : new long?(BitConverter.ToInt64(bytes, 0));
	}

	public long? ReadLong()
	{
		return this.ReadInt64();
	}

	public ulong? ReadUInt64()
	{
		byte[] bytes = this.ReadBytes(8UL);
		return bytes == null ? null : new ulong?(BitConverter.ToUInt64(bytes, 0));
	}

	public ulong? c()
	{
		return this.ReadUInt64();
	}

	public double? ReadDouble()
	{
		byte[] bytes = this.ReadBytes(8UL);
		return bytes == null ? null : new double?(BitConverter.ToDouble(bytes, 0));
	}

	/// <summary>Reads count single-byte characters.</summary>
	public string ReadString(ulong count)
	{
		byte[] bytes = this.ReadBytes(count);
		return bytes == null ? null : Encoding.ASCII.GetString(bytes);
	}

	/// <summary>Reads count UTF-16 characters.</summary>
	public string ReadUnicodeString(ulong count)
	{
		byte[] bytes = this.ReadBytes(count * 2UL);
		return bytes == null ? null : Encoding.Unicode.GetString(bytes);
	}

	/// <summary>The byte offset bytes ahead, without moving.</summary>
	public byte? PeekByte(ulong offset)
	{
		byte[] bytes = this.PeekBytes(offset, 1UL);
		return bytes == null ? null : new byte?(bytes[0]);
	}

	public byte? PeekByte()
	{
		return this.PeekByte(0UL);
	}

	public byte? c(int offset)
	{
		return this.PeekByte((ulong)offset);
	}

	/// <summary>The 16-bit value offset bytes ahead, without moving.</summary>
	public ushort? ReadUInt16(ulong offset)
	{
		byte[] bytes = this.PeekBytes(offset, 2UL);
		return bytes == null ? null : new ushort?(BitConverter.ToUInt16(bytes, 0));
	}

	public ushort? t(ulong offset)
	{
		return this.ReadUInt16(offset);
	}

	public ushort? v(int offset)
	{
		return this.ReadUInt16((ulong)offset);
	}

	public ushort? PeekUInt16()
	{
		return this.ReadUInt16(0UL);
	}

	public short? PeekInt16()
	{
		ushort? value = this.ReadUInt16(0UL);
		return value.HasValue ? new short?((short)value.Value) : null;
	}
}
}
