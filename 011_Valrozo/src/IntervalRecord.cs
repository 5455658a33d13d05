/*
 * Carries a fixed 20-byte record: two 16-bit header values, kind then version, followed by four
 * signed 32-bit values laid out as start, center, stop and limit. WriteFields and ReadFields walk
 * the same offsets 0, 2, 4, 8, 12 and 16 in the same order, so the two must change together.
 * GetSize, GetMinSize and GetFixedSize all report 20.
 */
using System;

internal class IntervalRecord : RecordBase2
{
	internal const int recordSize = 20;

	[FieldLayout(4, 4, true)]
	private int start;

	[FieldLayout(12, 4, true)]
	private int stop;

	[FieldLayout(8, 4, true)]
	private int center;

	[FieldLayout(16, 4, true)]
	private int limit;

	[FieldLayout(2, 2)]
	private ushort version;

	[FieldLayout(0, 2)]
	private ushort kind;

	public IntervalRecord()
	{
		// Every constructor sets version to 2 and passes 4175 to z, while kind and the four
		// integers start at 0.
		version = 2;
		this.z(4175);
	}

	public IntervalRecord(int recordLength)
		: base(recordLength)
	{
		version = 2;
		this.z(4175);
	}

	public IntervalRecord(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		version = 2;
		this.z(4175);
	}

	internal override int GetSize(SerializationContext context)
	{
		return 20;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		dataSize = GetSize(context);
		accessor.WriteUInt16(offset, kind);
		offset += 2;
		accessor.WriteUInt16(offset, version);
		offset += 2;
		// Byte order follows the layout offsets rather than the field declaration order, so center
		// goes at 8 before stop at 12.
		accessor.WriteInt32(offset, start);
		offset += 4;
		accessor.WriteInt32(offset, center);
		offset += 4;
		accessor.WriteInt32(offset, stop);
		offset += 4;
		accessor.WriteInt32(offset, limit);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		kind = accessor.ReadUInt16(offset);
		offset += 2;
		version = accessor.ReadUInt16(offset);
		offset += 2;
		start = accessor.ReadInt32(offset);
		offset += 4;
		center = accessor.ReadInt32(offset);
		offset += 4;
		stop = accessor.ReadInt32(offset);
		offset += 4;
		limit = accessor.ReadInt32(offset);
	}

	public ushort Version
	{
		get
		{
			return version;
		}
		set
		{
			version = value;
		}
	}

	internal override int GetMinSize()
	{
		return 20;
	}

	internal override int GetFixedSize()
	{
		return 20;
	}

	public ushort Kind
	{
		get
		{
			return kind;
		}
		set
		{
			kind = value;
		}
	}

	public int Start
	{
		get
		{
			return start;
		}
		set
		{
			start = value;
		}
	}

	public int Stop
	{
		get
		{
			return stop;
		}
		set
		{
			stop = value;
		}
	}

	public int Center
	{
		get
		{
			return center;
		}
		set
		{
			center = value;
		}
	}

	public int Limit
	{
		get
		{
			return limit;
		}
		set
		{
			limit = value;
		}
	}
}
