/// <summary>0x00FD LABELSST [MS-XLS 2.4.149]: the cell and the index of its string in the SST.</summary>
internal class CellRecord2 : DataRecordBase
{
	private int stringIndex;

	public CellRecord2()
	{
		this.SetRecordType(253);
	}

	internal override int GetSize(SerializationContext context)
	{
		return context == SerializationContext.Long ? 14 : 10;
	}

	protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteInt32(offset, this.stringIndex);
	}

	protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.stringIndex = accessor.ReadInt32(offset);
	}

	public int GetStringIndex()
	{
		return this.stringIndex;
	}

	public int Index() { return this.GetStringIndex(); }

	public void a(int index)
	{
		this.stringIndex = index;
	}

	/// <summary>The cell's XF.</summary>
	public int GetIndex()
	{
		return this.ShortValue();
	}
}
