using System;
using System.IO;
namespace Valrozo.Documents.Spreadsheets.Formats {

internal class RecordStreamWriter
{
	private MemoryStream stream;

	public RecordStreamWriter(MemoryStream A_0)
	{
		stream = A_0;
	}

	public RecordStreamWriter(byte[] A_0)
	{
		stream = new MemoryStream(A_0);
	}

	public StreamRange CurrentMark()
	{
		Stream obj = GetStream();
		// Captures the current write position so a size can be patched in later.
		return new StreamRange(obj, obj.Position);
	}

	public virtual void Write(byte A_0)
	{
		stream.WriteByte(A_0);
	}

	public virtual void Write(sbyte A_0)
	{
		// A signed byte is widened to a short, so it takes 2 bytes in the stream and not 1.
		byte[] value = BitConverter.GetBytes((short)A_0);
		Write(value);
	}

	public virtual void Write(short A_0)
	{
		// BitConverter uses the machine's byte order, which is little-endian on the usual .NET
		// Framework platforms.
		byte[] value = BitConverter.GetBytes(A_0);
		Write(value);
	}

	public virtual void Write(int A_0)
	{
		byte[] value = BitConverter.GetBytes(A_0);
		Write(value);
	}

	public virtual void Write(long A_0)
	{
		byte[] value = BitConverter.GetBytes(A_0);
		Write(value);
	}

	/// <summary>
	/// Writes explicitly in little-endian order, whatever the platform's byte order is.
	/// </summary>
	public virtual void Write(uint A_0)
	{
		stream.WriteByte((byte)(A_0 & 0xFF));
		stream.WriteByte((byte)((A_0 >> 8) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 16) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 24) & 0xFF));
	}

	public virtual void Write(ulong A_0)
	{
		stream.WriteByte((byte)(A_0 & 0xFF));
		stream.WriteByte((byte)((A_0 >> 8) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 16) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 24) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 32) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 40) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 48) & 0xFF));
		stream.WriteByte((byte)((A_0 >> 56) & 0xFF));
	}

	public virtual void Write(ushort A_0)
	{
		stream.WriteByte((byte)(A_0 & 0xFF));
		stream.WriteByte((byte)((A_0 >> 8) & 0xFF));
	}

	public virtual void Write(byte[] A_0)
	{
		stream.Write(A_0, 0, A_0.Length);
	}

	public virtual void Write(byte[] A_0, int A_1, int A_2)
	{
		stream.Write(A_0, A_1, A_2);
	}

	public Stream GetStream()
	{
		return stream;
	}

	public virtual void Write(BitFlag A_0)
	{
		// Throws InvalidOperationException when the wrapped value is null.
		Write(A_0.a().Value);
	}

	public virtual void Write(SByteBitsValue A_0)
	{
		Write(A_0.GetSByte().Value);
	}

	public virtual void Write(Int32Value A_0)
	{
		Write(A_0.GetInt32().Value);
	}

	public virtual void Write(Int64Value A_0)
	{
		Write(A_0.GetInt64().Value);
	}

	public virtual void Write(BitField A_0)
	{
		Write(A_0.Value().Value);
	}

	public virtual void Write(SByteArrayValue A_0)
	{
		Write(A_0.GetBytes());
	}

	public virtual void WriteRecord(ByteArrayValue A_0)
	{
		Write(A_0.GetByteArray());
	}

	public virtual void Write(UInt32Field A_0)
	{
		Write(A_0.a().Value);
	}

	public virtual void Write(OptionalUInt64Value A_0)
	{
		Write(A_0.GetOptionalValue().Value);
	}

	public virtual void Write(Guid A_0)
	{
		Write(A_0.ToByteArray());
	}

	public virtual void Write(GuidValue A_0)
	{
		Write(A_0.GetGuid().Value);
	}

	public virtual void Write(AsciiStringValue A_0)
	{
		Write(A_0.GetBytes());
	}

	public virtual void Write(UnicodeStringValue A_0)
	{
		Write(A_0.GetBytes());
	}

	public virtual void Write(ShortValue A_0)
	{
		Write(A_0.a().Value);
	}

	public virtual void Write(UInt16Value A_0)
	{
		Write(A_0.GetUInt16().Value);
	}

	public virtual void Write(SByteValue A_0)
	{
		Write(A_0.GetSByte().Value);
	}

	public virtual void Write(Int16Value A_0)
	{
		Write(A_0.GetInt16().Value);
	}

	public virtual void Write(UInt32Value A_0)
	{
		Write(A_0.GetUInt32().Value);
	}

	public virtual void Write(UInt64Value A_0)
	{
		Write(A_0.GetUInt64().Value);
	}

	public virtual void Write(IntegerValue A_0)
	{
		Write(A_0.GetInteger().Value);
	}

	public virtual void Write(LongValue A_0)
	{
		Write(A_0.GetLong().Value);
	}

	public virtual void Write(ByteValue2 A_0)
	{
		Write(A_0.GetByte().Value);
	}

	public virtual long GetOffset()
	{
		return GetStream().Position;
	}

	/// <summary>
	/// Creating and disposing the restorer straight away leaves the stream position the same as the
	/// mark's.
	/// </summary>
	public virtual void WriteMark(StreamRange A_0)
	{
		using StreamPositionRestorer restorer = new StreamPositionRestorer(A_0);
	}

	public virtual void WriteRange(long A_0, long A_1, int A_2)
	{
		GetStream().Seek(A_0, SeekOrigin.Begin);
		BinaryReader binaryReader = new BinaryReader(GetStream());
		// Copies the bytes between A_0 and A_1 and writes them again A_2 bytes further on, which
		// moves a block inside the stream; the cast to int limits the span.
		byte[] bytes = binaryReader.ReadBytes((int)(A_1 - A_0));
		GetStream().Seek(A_0 + A_2, SeekOrigin.Begin);
		Write(bytes);
	}
}
}
