using System;
using System.Collections;
using System.IO;
using System.Text;

/// <summary>
/// Base of the BIFF records [MS-XLS 2.1.4]: a 2-byte record type, a 2-byte payload length and the
/// payload. A record reads and writes its payload in ReadFields and WriteFields; this class frames
/// it, decrypts it when read from an encrypted stream and encrypts it when written.
/// </summary>
internal abstract partial class RecordBase2 : ICloneable
{
	/// <summary>
	/// The largest payload of one record; longer data continues in CONTINUE records.
	/// </summary>
	internal const int MaxPayload = 8224;

	/// <summary>The record type.</summary>
	internal int recordTypeId;

	/// <summary>The payload length: read from the header, or written by WriteFields.</summary>
	internal int dataSize;

	/// <summary>The raw payload of records that keep their data as bytes.</summary>
	internal byte[] rawData;

	private SerializationContext context;
	private long streamOffset = -1;
	private bool retained;
	private bool unchecked_;
	private bool measuring;

	private static readonly Encoding compressedEncoding = Encoding.GetEncoding(28591);

	public RecordBase2()
	{
	}

	public RecordBase2(int length)
	{
		this.dataSize = length;
	}

	/// <summary>
	/// Reads a whole record (header and payload) from a stream.
	/// </summary>
	public RecordBase2(Stream stream, out int bytesRead)
	{
		byte[] header = new byte[4];
		bytesRead = stream.Read(header, 0, 4);
		this.recordTypeId = BitConverter.ToUInt16(header, 0);
		this.dataSize = BitConverter.ToUInt16(header, 2);
		this.rawData = new byte[this.dataSize];
		bytesRead += stream.Read(this.rawData, 0, this.dataSize);
	}

	#region Slots

	/// <summary>Writes the payload at offset and sets dataSize to its length.</summary>
	public virtual void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		if (this.rawData != null)
		{
			accessor.WriteByteRange(offset, this.rawData, 0, this.rawData.Length);
			this.dataSize = this.rawData.Length;
		}
	}

	/// <summary>Reads the payload of the given length at offset.</summary>
	public virtual void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.rawData = new byte[length];
		accessor.WriteBytes(offset, this.rawData, 0, length);
	}

	/// <summary>The payload length in the given format.</summary>
	internal virtual int GetSize(SerializationContext context)
	{
		int size = this.GetFixedSize();
		if (size > 0 || this.measuring)
		{
			return size > 0 ? size : this.dataSize;
		}
		if (this.rawData != null)
		{
			return this.rawData.Length;
		}
		// Variable records that set dataSize when written are measured by writing them.
		this.measuring = true;
		try
		{
			ByteBuffer scratch = new ByteBuffer(new byte[MaxPayload + 4]);
			this.WriteFields(scratch, 0, context);
			return this.dataSize;
		}
		finally
		{
			this.measuring = false;
		}
	}

	/// <summary>The smallest payload length.</summary>
	internal virtual int GetMinSize()
	{
		return 0;
	}

	/// <summary>The payload length of a record whose length does not vary; 0 when it varies.</summary>
	internal virtual int GetFixedSize()
	{
		return 0;
	}

	/// <summary>The largest payload length.</summary>
	internal virtual int GetMaxSize()
	{
		return this.GetFixedSize();
	}

	/// <summary>Whether other records follow inside this one.</summary>
	internal virtual bool IsContainer()
	{
		return false;
	}

	internal virtual bool IsFixedSize()
	{
		return this.GetFixedSize() > 0;
	}

	public virtual int ComputeHash()
	{
		return this.GetHashCode();
	}

	public virtual object Clone()
	{
		RecordBase2 copy = (RecordBase2)this.MemberwiseClone();
		if (this.rawData != null)
		{
			copy.rawData = (byte[])this.rawData.Clone();
		}
		return copy;
	}

	#endregion

	#region Type, length, context

	internal void z(int type)
	{
		this.recordTypeId = type;
	}

	internal void SetRecordType(int type)
	{
		this.recordTypeId = type;
	}

	internal void SetRecordId(int type)
	{
		this.recordTypeId = type;
	}

	internal void SetBytes(int type)
	{
		this.recordTypeId = type;
	}

	internal RecordKind2 ek()
	{
		return (RecordKind2)this.recordTypeId;
	}

	internal RecordKind2 GetKind()
	{
		return (RecordKind2)this.recordTypeId;
	}

	internal RecordKind2 GetRecordKind()
	{
		return (RecordKind2)this.recordTypeId;
	}

	internal RecordKind2 GetRecordType()
	{
		return (RecordKind2)this.recordTypeId;
	}

	/// <summary>Whether the record is written even when it holds only defaults.</summary>
	internal virtual bool IsAlwaysPresent()
	{
		return false;
	}

	internal int GetRecordId()
	{
		return this.recordTypeId;
	}

	/// <summary>
	/// Checks that this record is of the expected type.
	/// </summary>
	internal void b(RecordKind2 expected)
	{
		if ((RecordKind2)this.recordTypeId != expected)
		{
			throw new XlsFormatException();
		}
	}

	internal int bc()
	{
		return this.dataSize;
	}

	internal int GetDataLength()
	{
		return this.dataSize;
	}

	internal int GetDataEnd()
	{
		return this.dataSize;
	}

	internal void y(int length)
	{
		this.dataSize = length;
	}

	internal void SetLength(int length)
	{
		this.dataSize = length;
	}

	internal void SetDataLength(int length)
	{
		this.dataSize = length;
	}

	internal int DataLength
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int RecordSize
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int DataSize
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int ByteCount
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int WrittenLength
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int recordSize
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int recordLength
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int dataLength
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal int contentLength
	{
		get { return this.dataSize; }
		set { this.dataSize = value; }
	}

	internal void c(SerializationContext value)
	{
		this.context = value;
	}

	internal SerializationContext ax()
	{
		return this.context;
	}

	internal int a(SerializationContext context)
	{
		return this.GetSize(context);
	}

	internal int GetLength(SerializationContext context)
	{
		return this.GetSize(context);
	}

	internal int GetRecordLength(SerializationContext context)
	{
		return this.GetSize(context);
	}

	#endregion

	#region Raw data and state

	internal void b(byte[] data)
	{
		this.rawData = data;
	}

	internal byte[] a4()
	{
		return this.rawData;
	}

	/// <summary>Releases the raw payload once written.</summary>
	internal void a1()
	{
		this.rawData = null;
	}

	/// <summary>Whether the record keeps its data after it is written.</summary>
	internal bool t()
	{
		return this.retained;
	}

	internal void r(bool value)
	{
		this.retained = value;
	}

	internal bool az()
	{
		return this.unchecked_;
	}

	internal void p(bool value)
	{
		this.unchecked_ = value;
	}

	/// <summary>The offset of the record in its stream.</summary>
	internal void a(long offset)
	{
		this.streamOffset = offset;
	}

	internal long StreamOffset
	{
		get { return this.streamOffset; }
	}

	#endregion

	#region Reading and writing

	internal void a(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.WriteFields(accessor, offset, context);
	}

	internal void Write(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.WriteFields(accessor, offset, context);
	}

	internal void Serialize(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.WriteFields(accessor, offset, context);
	}

	internal void a(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.dataSize = length;
		this.ReadFields(accessor, offset, length, context);
	}

	internal void Read(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.a(accessor, offset, length, context);
	}

	internal void Deserialize(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.a(accessor, offset, length, context);
	}

	internal void a(BinaryReader reader, BinaryAccessor accessor, IBlockWriter decryptor, byte[] buffer)
	{
		this.a(reader, accessor, decryptor, buffer, this.context);
	}

	/// <summary>
	/// Reads the record at the reader's position: the header, then the payload into the buffer
	/// (decrypted when a decryptor is given), then its fields.
	/// </summary>
	internal void a(BinaryReader reader, BinaryAccessor accessor, IBlockWriter decryptor, byte[] buffer, SerializationContext context)
	{
		this.streamOffset = reader.BaseStream.Position;
		this.recordTypeId = reader.ReadUInt16();
		int length = reader.ReadUInt16();
		this.dataSize = length;
		if (accessor == null)
		{
			accessor = new ByteBuffer(buffer);
		}
		if (buffer != null && buffer.Length < length + 4)
		{
			buffer = new byte[length + 4];
			accessor = new ByteBuffer(buffer);
		}
		if (decryptor != null && IsEncrypted(this.recordTypeId))
		{
			int clear = this.recordTypeId == 0x0085 ? Math.Min(4, length) : 0;
			accessor.ReadInto(reader, 4, clear, buffer);
			accessor.ReadIntoWithCallback(reader, 4 + clear, length - clear, buffer, decryptor);
		}
		else
		{
			accessor.ReadInto(reader, 4, length, buffer);
		}
		this.context = context;
		this.ReadFields(accessor, 4, length, context);
	}

	/// <summary>
	/// Records that an encrypted BIFF8 stream keeps in clear [MS-XLS 2.2.10]; BOUNDSHEET keeps only
	/// its stream offset in clear.
	/// </summary>
	private static bool IsEncrypted(int type)
	{
		switch (type)
		{
			case 0x0809:
			case 0x002F:
			case 0x00E1:
			case 0x0138:
			case 0x0194:
			case 0x0195:
			case 0x0196:
				return false;
			default:
				return true;
		}
	}

	/// <summary>
	/// Writes the whole record (header and payload) at the given stream offset, encrypting the
	/// payload when an encryptor is given, and returns the number of bytes written.
	/// </summary>
	public virtual int WriteTo(BinaryWriter writer, BinaryAccessor accessor, IStreamWriter encryptor, int offset)
	{
		this.streamOffset = offset;
		int size = this.GetSize(this.context);
		accessor.ClearAt(Math.Max(size, MaxPayload) + 4);
		this.dataSize = size;
		this.WriteFields(accessor, 4, this.context);
		int length = this.dataSize;
		accessor.WriteUInt16(0, (ushort)this.recordTypeId);
		accessor.WriteUInt16(2, (ushort)length);
		if (encryptor != null && IsEncrypted(this.recordTypeId))
		{
			int clear = this.recordTypeId == 0x0085 ? Math.Min(4, length) : 0;
			encryptor.ApplyKeystream(accessor, 4 + clear, length - clear, offset + 4 + clear);
		}
		accessor.WriteTo(writer, 0, length + 4, new byte[Math.Min(length + 4, 8228)]);
		return length + 4;
	}

	#endregion

	#region Helpers

	/// <summary>The encoding of BIFF8 strings stored with one byte a character.</summary>
	internal static Encoding a()
	{
		return compressedEncoding;
	}

	internal static Encoding GetEncoding()
	{
		return compressedEncoding;
	}

	/// <summary>
	/// The index of the record after the END that closes the BEGIN at index.
	/// </summary>
	internal static int a(IList records, int index)
	{
		int depth = 0;
		for (; index < records.Count; index++)
		{
			RecordKind2 kind = ((RecordBase2)records[index]).ek();
			if (kind == RecordKind2.e)
			{
				depth++;
			}
			else if (kind == RecordKind2.cj && --depth == 0)
			{
				return index + 1;
			}
		}
		return index;
	}

	/// <summary>Writes <paramref name="text"/> as an XLUnicodeString (count, wide flag, UTF-16 characters) and moves the offset past it.</summary>
	internal static void b(byte[] buffer, ref int offset, string text)
	{
		BitConverter.GetBytes((ushort)text.Length).CopyTo(buffer, offset);
		buffer[offset + 2] = 1;
		Encoding.Unicode.GetBytes(text, 0, text.Length, buffer, offset + 3);
		offset += 3 + 2 * text.Length;
	}

	/// <summary>The length of a string written as an XLUnicodeString.</summary>
	internal int a(string text, bool unicode)
	{
		int count = text == null ? 0 : text.Length;
		return 3 + (unicode ? count * 2 : count);
	}

	internal static bool b(byte[] first, int firstIndex, byte[] second, int secondIndex, int count)
	{
		if (first == null || second == null || first.Length < firstIndex + count || second.Length < secondIndex + count)
		{
			return false;
		}
		for (int i = 0; i < count; i++)
		{
			if (first[firstIndex + i] != second[secondIndex + i])
			{
				return false;
			}
		}
		return true;
	}

	internal static bool AreArraysEqual(byte[] first, int firstIndex, byte[] second, int secondIndex, int count)
	{
		return b(first, firstIndex, second, secondIndex, count);
	}

	internal static bool a(uint bits, int index)
	{
		return (bits & (1u << index)) != 0;
	}

	internal static bool GetBit(ushort bits, int index)
	{
		return (bits & (1 << index)) != 0;
	}

	internal static void SetBit(ref ushort bits, bool value, int index)
	{
		bits = value ? (ushort)(bits | (1 << index)) : (ushort)(bits & ~(1 << index));
	}

	internal static ushort a(ushort value, ushort mask)
	{
		return (ushort)(value & mask);
	}

	internal static uint a(uint value, uint mask)
	{
		return value & mask;
	}

	internal static void a(ref ushort value, ushort mask, ushort bits)
	{
		value = (ushort)((value & ~mask) | (bits & mask));
	}

	internal static void a(ref uint value, uint mask, uint bits)
	{
		value = (value & ~mask) | (bits & mask);
	}

	internal static ushort GetBits(ushort value, ushort mask)
	{
		return a(value, mask);
	}

	internal static void SetBits(ref ushort value, ushort mask, ushort bits)
	{
		a(ref value, mask, bits);
	}

	internal static ushort GetMasked(ushort value, ushort mask)
	{
		return a(value, mask);
	}

	internal static void SetMasked(ref ushort value, ushort mask, ushort bits)
	{
		a(ref value, mask, bits);
	}

	#endregion
}
