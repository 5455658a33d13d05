/// <summary>0x1026 FONTX [MS-XLS 2.4.123]: the font (an index into the FONT records) of the chart text before it.</summary>
internal class PointStyle : RecordBase2
{
	private ushort font;

	public PointStyle()
	{
		this.SetRecordType(4134);
	}

	internal int GetIndex() { return this.font; }
	internal void SetIndex(ushort value) { this.font = value; }

	internal override int GetFixedSize()
	{
		return 2;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.font);
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.font = accessor.ReadUInt16(offset);
	}
}
