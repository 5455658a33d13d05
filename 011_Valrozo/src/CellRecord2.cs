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

	/// <summary>
	/// Where the string index of a LABELSST record stands in a row's records (<see cref="BinaryTableReader"/>), the
	/// record at <paramref name="position"/>: after its header and the cell's row, column and XF.
	/// </summary>
	private static int IndexOffset(int position, SerializationContext context)
	{
		return position + (context == SerializationContext.Long ? 14 : 10);
	}

	internal static int ReadStringIndex(BinaryAccessor buffer, int position, SerializationContext context)
	{
		return buffer.ReadInt32(CellRecord2.IndexOffset(position, context));
	}

	internal static int ReadIndex(BinaryAccessor buffer, int position, SerializationContext context) { return CellRecord2.ReadStringIndex(buffer, position, context); }
	internal static int d(BinaryAccessor buffer, int position, SerializationContext context) { return CellRecord2.ReadStringIndex(buffer, position, context); }

	internal static void b(BinaryAccessor buffer, int position, int index, SerializationContext context)
	{
		buffer.WriteInt32(CellRecord2.IndexOffset(position, context), index);
	}

	/// <summary>The cell's XF.</summary>
	public int GetIndex()
	{
		return this.ShortValue();
	}
}
