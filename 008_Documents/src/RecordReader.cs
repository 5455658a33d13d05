using System;
using System.Text;

namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Reads little-endian values from a byte source at a position in the source's absolute
/// positions. A read that would run past the end returns null (or null array) and leaves the
/// position where it was; a peek reads at an offset from the position without moving it.
/// </summary>
internal class RecordReader
{
    private readonly ByteSource source;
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

    public RecordReader(byte[] data, long offset, long length)
        : this(new SingleSegmentSource(data, offset, length, 0L))
    {
    }

    #region Position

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

    /// <summary>Moves to the position.</summary>
    public void ab(ulong value)
    {
        this.position = value;
    }

    /// <summary>The position just after the last byte.</summary>
    public ulong ag()
    {
        return (ulong)this.source.GetEndPosition();
    }

    public ByteSource GetSource()
    {
        return this.source;
    }

    public ByteSource f()
    {
        return this.source;
    }

    /// <summary>True when the given number of bytes follow the position.</summary>
    public bool f(ulong count)
    {
        return this.source.HasBytes((long)this.position, count);
    }

    /// <summary>True when the bytes follow the position; else how many do.</summary>
    public bool a(ulong count, out ulong available)
    {
        return this.source.TryGetAvailable((long)this.position, count, out available);
    }

    #endregion

    #region Raw bytes

    private byte[] Peek(ulong offset, ulong count)
    {
        long at = (long)(this.position + offset);
        if (!this.source.HasBytes(at, count))
        {
            return null;
        }
        byte[] bytes = new byte[count];
        for (ulong i = 0; i < count; i++)
        {
            bytes[i] = this.source.GetByteAt(at + (long)i);
        }
        return bytes;
    }

    private byte[] Take(ulong count)
    {
        byte[] bytes = this.Peek(0, count);
        if (bytes != null)
        {
            this.position += count;
        }
        return bytes;
    }

    public byte[] ReadBytes(ulong count)
    {
        return this.Take(count);
    }

    public byte[] aa(ulong count)
    {
        return this.Take(count);
    }

    public sbyte[] ReadSBytes(ulong count)
    {
        byte[] bytes = this.Take(count);
        if (bytes == null)
        {
            return null;
        }
        sbyte[] values = new sbyte[bytes.Length];
        Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
        return values;
    }

    public byte? PeekByte(ulong offset)
    {
        byte[] bytes = this.Peek(offset, 1);
        return bytes == null ? (byte?)null : bytes[0];
    }

    #endregion

    #region Numbers

    public byte? ReadByte()
    {
        byte[] bytes = this.Take(1);
        return bytes == null ? (byte?)null : bytes[0];
    }

    /// <summary>Reads a byte (the flag byte that opens a continued string segment).</summary>
    public byte? ak()
    {
        return this.ReadByte();
    }

    public sbyte? ReadSByte()
    {
        byte? value = this.ReadByte();
        return value.HasValue ? (sbyte?)(sbyte)value.Value : null;
    }

    public sbyte? ReadSByteBits()
    {
        return this.ReadSByte();
    }

    public short? ReadInt16()
    {
        byte[] bytes = this.Take(2);
        return bytes == null ? (short?)null : BitConverter.ToInt16(bytes, 0);
    }

    public ushort? ReadUInt16()
    {
        byte[] bytes = this.Take(2);
        return bytes == null ? (ushort?)null : BitConverter.ToUInt16(bytes, 0);
    }

    public ushort? x()
    {
        return this.ReadUInt16();
    }

    public int? ReadInt32()
    {
        byte[] bytes = this.Take(4);
        return bytes == null ? (int?)null : BitConverter.ToInt32(bytes, 0);
    }

    public int? ReadInteger()
    {
        return this.ReadInt32();
    }

    public int? r()
    {
        return this.ReadInt32();
    }

    public uint? ReadUInt32()
    {
        byte[] bytes = this.Take(4);
        return bytes == null ? (uint?)null : BitConverter.ToUInt32(bytes, 0);
    }

    public long? ReadInt64()
    {
        byte[] bytes = this.Take(8);
        return bytes == null ? (long?)null : BitConverter.ToInt64(bytes, 0);
    }

    public long? ReadLong()
    {
        return this.ReadInt64();
    }

    public ulong? ReadUInt64()
    {
        byte[] bytes = this.Take(8);
        return bytes == null ? (ulong?)null : BitConverter.ToUInt64(bytes, 0);
    }

    public ulong? c()
    {
        return this.ReadUInt64();
    }

    /// <summary>The byte at the offset from the position, without moving.</summary>
    public byte? c(ulong offset)
    {
        return this.PeekByte(offset);
    }

    /// <summary>The byte at the position, without moving.</summary>
    public byte? e()
    {
        return this.PeekByte(0);
    }

    /// <summary>The 16-bit signed value at the position, without moving (a record type).</summary>
    public short? z()
    {
        byte[] bytes = this.Peek(0, 2);
        return bytes == null ? (short?)null : BitConverter.ToInt16(bytes, 0);
    }

    /// <summary>The 16-bit value at the offset from the position, without moving.</summary>
    public ushort? t(ulong offset)
    {
        byte[] bytes = this.Peek(offset, 2);
        return bytes == null ? (ushort?)null : BitConverter.ToUInt16(bytes, 0);
    }

    public ushort? v(ulong offset)
    {
        return this.t(offset);
    }

    #endregion

    #region Text

    /// <summary>Reads the bytes as ASCII text; a closing zero is dropped.</summary>
    public string ReadString(ulong count)
    {
        byte[] bytes = this.Take(count);
        return bytes == null ? null : Encoding.ASCII.GetString(bytes).TrimEnd('\0');
    }

    /// <summary>Reads the number of UTF-16 characters; a closing zero is dropped.</summary>
    public string u(ulong characters)
    {
        byte[] bytes = this.Take(characters * 2);
        return bytes == null ? null : Encoding.Unicode.GetString(bytes).TrimEnd('\0');
    }

    #endregion
}
}
