/// <summary>0x1046 AXESUSED [MS-XLS 2.4.10]: how many axis groups the chart uses (1 or 2).</summary>
internal class BarModel : RecordBase2
{
	private ushort count = 1;

	public BarModel()
	{
		this.SetRecordType(4166);
	}

	internal void SetValue(ushort value) { this.count = value; }

	internal override int GetFixedSize()
	{
		return 2;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.count);
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.count = accessor.ReadUInt16(offset);
	}
}
