/*
 * Serializes one entry record: a 32-bit id, a flags byte, a kind byte and a length-prefixed name,
 * at offsets 0, 4, 5 and 6. Before writing, WriteTo replaces the id with a value taken from the
 * attached ZipFileHeader, so ExtraHeader must be set first. SourceIndex lives only in memory and
 * is not part of the layout.
 */
using System.IO;
using System.Text;

internal class FileEntry : RecordBase2
{
	private ZipFileHeader extraHeader;

	[FieldLayout(0, 4, true)]
	private int entryId;

	private int sourceIndex = -1;

	[FieldLayout(5, 1, true)]
	private byte entryKind;

	[FieldLayout(6, FieldKind.c)]
	private string entryName;

	[FieldLayout(4, 1, true)]
	private byte entryFlags;

	internal enum EntryKind2
	{
		Shrunk = 2,
		Imploded = 6,
		Stored = 0
	}

	/// <summary>
	/// Every constructor sets the same defaults: id 1394, source index -1 and a decoded default
	/// name.
	/// </summary>
	public FileEntry()
	{
		int key = 15;
		entryId = 1394;
		sourceIndex = -1;
		entryName = Module.Decode("", key);
		this.z(133);
	}

	public FileEntry(int size)
		: base(size)
	{
		int key = 9;
		entryId = 1394;
		sourceIndex = -1;
		entryName = Module.Decode("", key);
		this.z(133);
	}

	public FileEntry(Stream strm, out int len)
		: base(strm, out len)
	{
		int key = 3;
		entryId = 1394;
		sourceIndex = -1;
		entryName = Module.Decode("", key);
		this.z(133);
	}

	public override int WriteTo(BinaryWriter writer, BinaryAccessor accessor, IStreamWriter encryptor, int offset)
	{
		entryId = (int)extraHeader.a3();
		return base.WriteTo(writer, accessor, encryptor, offset);
	}

	/// <summary>
	/// The 6 fixed bytes plus 2 more, plus the name's UTF-16 byte count: a 5-character name gives
	/// 18.
	/// </summary>
	internal override int GetSize(SerializationContext context)
	{
		return 8 + Encoding.Unicode.GetByteCount(entryName);
	}

	/// <summary>
	/// dataSize becomes the bytes actually written, measured from start once the name write has
	/// advanced offset.
	/// </summary>
	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int start = offset;
		accessor.WriteInt32(offset, entryId);
		accessor.WriteByte(offset + 4, entryFlags);
		accessor.WriteByte(offset + 5, entryKind);
		offset += 6;
		accessor.WriteLengthPrefixedString(ref offset, entryName);
		dataSize = offset - start;
	}

	/// <summary>
	/// Reads the same layout that WriteFields writes; the name's consumed count is not used.
	/// </summary>
	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		entryId = accessor.ReadInt32(offset);
		entryFlags = accessor.ReadByte(offset + 4);
		entryKind = accessor.ReadByte(offset + 5);
		int consumed;
		entryName = accessor.ReadCountedString(offset + 6, out consumed);
	}

	public ZipFileHeader ExtraHeader
	{
		get
		{
			return extraHeader;
		}
		set
		{
			extraHeader = value;
		}
	}

	public int EntryId
	{
		get
		{
			return entryId;
		}
		set
		{
			entryId = value;
		}
	}

	/// <summary>
	/// Casts the stored byte, so values outside EntryKind2 pass through unchanged.
	/// </summary>
	public EntryKind2 EntryKind
	{
		get
		{
			return (EntryKind2)entryKind;
		}
		set
		{
			entryKind = (byte)(int)value;
		}
	}

	internal override int GetFixedSize()			{
			return 8;
		}

	public int SourceIndex
	{
		get
		{
			return sourceIndex;
		}
		set
		{
			sourceIndex = value;
		}
	}

	public string EntryName
	{
		get
		{
			return entryName;
		}
		set
		{
			entryName = value;
		}
	}

	internal override int GetMinSize()			{
			return 4;
		}

	/// <summary>
	/// The setter keeps only the low 8 bits of the flag value.
	/// </summary>
	public EntryFlag EntryFlags
	{
		get
		{
			return (EntryFlag)entryFlags;
		}
		set
		{
			entryFlags = (byte)(int)value;
		}
	}
}
