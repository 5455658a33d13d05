/// <summary>0x0122 SXDBEX [MS-XLS 2.4.275]: when the pivot cache was last refreshed (an OLE date) and its count of formulas.</summary>
internal class SxDbExRecord : RecordBase2
{
	private double refreshed;
	private uint formulaCount;

	public SxDbExRecord()
	{
		this.SetRecordType(290);
	}

	internal double b() { return this.refreshed; }
	internal void a(double value) { this.refreshed = value; }

	internal override int GetFixedSize()
	{
		return 12;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteDouble(offset, this.refreshed);
		accessor.WriteUInt32(offset + 8, this.formulaCount);
		this.dataSize = 12;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.refreshed = accessor.ReadDouble(offset);
		this.formulaCount = accessor.ReadUInt32(offset + 8);
	}
}
