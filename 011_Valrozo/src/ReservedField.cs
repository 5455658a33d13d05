/*
 * Holds one two-byte unsigned value at offset 0. Reads and writes go straight through
 * BinaryAccessor, and the size is a constant 2 in every context.
 */
using System.IO;

internal class ReservedField : RecordBase2
{
	public ReservedField()
	{
		this.z(444);
	}

	public ReservedField(int A_0) : base(A_0)
	{
		this.z(444);
	}

	public ReservedField(Stream A_0, out int A_1) : base(A_0, out A_1)
	{
		this.z(444);
	}

	internal override int GetSize(SerializationContext A_0)
	{
		return 2;
	}

	public override void WriteFields(BinaryAccessor A_0, int A_1, SerializationContext A_2)
	{
		// dataSize is set to the two bytes just written, matching GetSize.
		A_0.WriteUInt16(A_1, this.reserved);
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor A_0, int A_1, int A_2, SerializationContext A_3)
	{
		this.reserved = A_0.ReadUInt16(A_1);
	}

	public ushort Reserved()
	{
		return this.reserved;
	}

	public void Reserved(ushort A_0)
	{
		this.reserved = A_0;
	}

	internal override int GetMinSize()
	{
		return 2;
	}

	internal override int GetFixedSize()
	{
		return 2;
	}

	private const int FieldSize = 2;

	[FieldLayout(0, 2)]
	private ushort reserved;
}
