/*
 * Holds one unsigned 16-bit value as the record registered under id 4174, with a fixed two-byte
 * body. WriteFields writes the value at the offset and records the size, and ReadFields reads it
 * back from the same place.
 */
using System.Runtime.CompilerServices;
using System.IO;
#nullable enable

internal class ShortRecord2 : RecordBase2
{
	private const int RecordSize = 2;

	[FieldLayout(0, 2)]
	private ushort number;

	public ShortRecord2()
	{
		this.z(4174);
	}

	public ShortRecord2(int id) : base(id)
	{
		this.z(4174);
	}

	public ShortRecord2(Stream stream, out int length) : base(stream, out length)
	{
		this.z(4174);
	}

	public ushort Value
	{
		get
		{
			return this.number;
		}
		set
		{
			if (value != this.number)
			{
				this.number = value;
			}
		}
	}

	internal override int GetSize(SerializationContext context)
	{
		return 2;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.number);
		// The size written matches the two bytes GetSize reports.
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// Reads two bytes at the offset whatever length is passed.
		this.number = accessor.ReadUInt16(offset);
	}
}
