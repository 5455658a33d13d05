/*
 * Holds one two-byte unsigned value at offset 0, read and written directly through BinaryAccessor.
 * Minimum and fixed sizes are both 2.
 */
using System.IO;

internal class UInt16Field : RecordBase2
{
	public UInt16Field()
	{
		this.z(19);
	}

	public UInt16Field(int A_0) : base(A_0)
	{
		this.z(19);
	}

	public UInt16Field(Stream A_0, out int A_1) : base(A_0, out A_1)
	{
		this.z(19);
	}

	public override void WriteFields(BinaryAccessor A_0, int A_1, SerializationContext A_2)
	{
		A_0.WriteUInt16(A_1, this.fieldValue);
		// dataSize records the two bytes written.
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor A_0, int A_1, int A_2, SerializationContext A_3)
	{
		this.fieldValue = A_0.ReadUInt16(A_1);
	}

	public ushort Value()
	{
		return this.fieldValue;
	}

	public void Value(ushort A_0)
	{
		this.fieldValue = A_0;
	}

	internal override int GetMinSize()
	{
		return 2;
	}

	internal override int GetFixedSize()
	{
		return 2;
	}

	[FieldLayout(0, 2)]
	private ushort fieldValue;
}
