/*
 * Holds a 16-byte header record: version, compression method, modification time and date as 16-bit
 * values at offsets 0, 2, 4 and 6, followed by compressed and uncompressed sizes as 32-bit values
 * at 8 and 12. WriteFields always writes all 16 bytes. In the Compact context, ReadFields reads
 * only the first 8 bytes, and GetVariableSize follows the same split. IsEncrypted is an in-memory
 * flag that is never written to the record.
 */
using System.IO;

internal class ZipFileHeader : ExtraBase
{
	private const int FixedLength = 16;

	private bool isEncrypted = false;

	[FieldLayout(8, 4, true)]
	private int compressedSize = 32961;

	[FieldLayout(12, 4, true)]
	private int uncompressedSize = 518;

	[FieldLayout(4, 2)]
	private ushort modificationTime = 6214;

	[FieldLayout(2, 2)]
	private ushort compressionMethod = 5;

	[FieldLayout(0, 2)]
	private ushort versionNeeded = (ushort)1536;

	[FieldLayout(6, 2)]
	private ushort modificationDate = 1997;

	internal enum CompressionMethod2
	{
		Sealed = 32,
		Mirrored = 64,
		Compact = 6,
		Streamed = 5,
		Buffered = 16,
		Padded = 256
	}

	/// <summary>
	/// All three constructors assign the same defaults after the base constructor has run.
	/// </summary>
	public ZipFileHeader()
	{
		versionNeeded = (ushort)1536;
		compressionMethod = (ushort)5;
		modificationTime = (ushort)6214;
		modificationDate = (ushort)1997;
		compressedSize = 32961;
		uncompressedSize = 518;
		this.z(2057);
	}

	public ZipFileHeader(int size)
		: base(size)
	{
		versionNeeded = (ushort)1536;
		compressionMethod = (ushort)5;
		modificationTime = (ushort)6214;
		modificationDate = (ushort)1997;
		compressedSize = 32961;
		uncompressedSize = 518;
		this.z(2057);
	}

	public ZipFileHeader(Stream strm, out int len)
		: base(strm, out len)
	{
		versionNeeded = (ushort)1536;
		compressionMethod = (ushort)5;
		modificationTime = (ushort)6214;
		modificationDate = (ushort)1997;
		compressedSize = 32961;
		uncompressedSize = 518;
		this.z(2057);
	}

	/// <summary>
	/// dataSize is fixed at 16 whatever the context, and the six values go out in layout order.
	/// </summary>
	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		dataSize = 16;
		accessor.WriteUInt16(offset, versionNeeded);
		offset += 2;
		accessor.WriteUInt16(offset, compressionMethod);
		offset += 2;
		accessor.WriteUInt16(offset, modificationTime);
		offset += 2;
		accessor.WriteUInt16(offset, modificationDate);
		offset += 2;
		accessor.WriteInt32(offset, compressedSize);
		offset += 4;
		accessor.WriteInt32(offset, uncompressedSize);
		offset += 4;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		SerializationContext current = context;
		// Compact records carry no sizes, so compressedSize and uncompressedSize keep whatever
		// values they already held.
		if (current != SerializationContext.Compact)
		{
			versionNeeded = (ushort)accessor.ReadUInt16(offset);
			compressionMethod = (ushort)accessor.ReadUInt16(offset + 2);
			modificationTime = (ushort)accessor.ReadUInt16(offset + 4);
			modificationDate = (ushort)accessor.ReadUInt16(offset + 6);
			compressedSize = accessor.ReadInt32(offset + 8);
			uncompressedSize = accessor.ReadInt32(offset + 12);
		}
		else
		{
			versionNeeded = (ushort)accessor.ReadUInt16(offset);
			compressionMethod = (ushort)accessor.ReadUInt16(offset + 2);
			modificationTime = (ushort)accessor.ReadUInt16(offset + 4);
			modificationDate = (ushort)accessor.ReadUInt16(offset + 6);
		}
	}

	public ushort ModificationTime
	{
		get
		{
			return modificationTime;
		}
		set
		{
			modificationTime = value;
		}
	}

	public int CompressedSize
	{
		get
		{
			return compressedSize;
		}
		set
		{
			compressedSize = value;
		}
	}

	internal override bool RequiresSize
	{
		get
		{
			return true;
		}
	}

	public bool IsEncrypted
	{
		get
		{
			return isEncrypted;
		}
		set
		{
			isEncrypted = value;
		}
	}

	internal override int GetBaseSize
	{
		get
		{
			return 16;
		}
	}

	internal override int GetVariableSize
	{
		get
		{
			// Compact gives 8 and any other context gives 16.
			switch (base.ax())
			{
			case SerializationContext.Compact:
				return 8;
			default:
				return 16;
			}
		}
	}

	internal override bool HasTrailingData
	{
		get
		{
			return false;
		}
	}

	public int UncompressedSize
	{
		get
		{
			return uncompressedSize;
		}
		set
		{
			uncompressedSize = value;
		}
	}

	/// <summary>
	/// The getter casts whatever number is stored, including values not in CompressionMethod2.
	/// </summary>
	public CompressionMethod2 CompressionMethod
	{
		get
		{
			return (CompressionMethod2)compressionMethod;
		}
		set
		{
			compressionMethod = (ushort)value;
		}
	}

	public ushort VersionNeeded
	{
		get
		{
			return versionNeeded;
		}
		set
		{
			versionNeeded = value;
		}
	}

	public ushort ModificationDate
	{
		get
		{
			return modificationDate;
		}
		set
		{
			modificationDate = value;
		}
	}
}
