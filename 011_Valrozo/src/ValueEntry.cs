/// <summary>
/// 0x1060 FBI [MS-XLS 2.4.106]: the scaling basis of a chart font: the chart's size (twips), the font height and
/// scale, and the font (an index into the FONT records).
/// </summary>
internal class ValueEntry : RecordBase2
{
	private ushort width;
	private ushort height;
	private ushort fontHeight;
	private ushort scale;
	private ushort font;

	public ValueEntry()
	{
		this.SetRecordType(4192);
	}

	internal int GetKey() { return this.font; }
	internal void SetValue(ushort value) { this.font = value; }

	internal override int GetFixedSize()
	{
		return 10;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.width);
		accessor.WriteUInt16(offset + 2, this.height);
		accessor.WriteUInt16(offset + 4, this.fontHeight);
		accessor.WriteUInt16(offset + 6, this.scale);
		accessor.WriteUInt16(offset + 8, this.font);
		this.dataSize = 10;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.width = accessor.ReadUInt16(offset);
		this.height = accessor.ReadUInt16(offset + 2);
		this.fontHeight = accessor.ReadUInt16(offset + 4);
		this.scale = accessor.ReadUInt16(offset + 6);
		this.font = accessor.ReadUInt16(offset + 8);
	}
}
