/// <summary>0x0201 BLANK [MS-XLS 2.4.20]: a cell with a format and no value.</summary>
internal class LabelNode : DataRecordBase
{
	public LabelNode()
	{
		this.SetRecordType(513);
	}

	internal override int GetSize(SerializationContext context)
	{
		return context == SerializationContext.Long ? 10 : 6;
	}

	protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
	}

	protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
	}

	public void SetRow(int value) { this.LeftValue(value); }
	public void SetColumn(int value) { this.RightValue(value); }
	public void SetFormatIndex(ushort value) { this.ShortValue(value); }
}
