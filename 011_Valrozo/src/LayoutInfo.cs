using System.Collections;

/// <summary>
/// 0x020B INDEX [MS-XLS 2.4.144]: the first and past-last used row of the sheet, and the stream
/// positions of the DBCELL records of its row blocks.
/// </summary>
internal class LayoutInfo : RecordBase2
{
	private int firstRow;
	private int lastRow;
	private int columnWidthOffset;
	private int[] offsets = new int[0];

	public LayoutInfo()
	{
		this.SetRecordType(523);
	}

	internal override int GetSize(SerializationContext context)
	{
		return 16 + 4 * this.offsets.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteInt32(offset, 0);
		accessor.WriteInt32(offset + 4, this.firstRow);
		accessor.WriteInt32(offset + 8, this.lastRow);
		accessor.WriteInt32(offset + 12, this.columnWidthOffset);
		for (int i = 0; i < this.offsets.Length; i++)
		{
			accessor.WriteInt32(offset + 16 + 4 * i, this.offsets[i]);
		}
		this.dataSize = 16 + 4 * this.offsets.Length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.firstRow = accessor.ReadInt32(offset + 4);
		this.lastRow = accessor.ReadInt32(offset + 8);
		this.columnWidthOffset = accessor.ReadInt32(offset + 12);
		this.offsets = new int[(length - 16) / 4];
		for (int i = 0; i < this.offsets.Length; i++)
		{
			this.offsets[i] = accessor.ReadInt32(offset + 16 + 4 * i);
		}
	}

	/// <summary>First used row.</summary>
	internal void a(int row)
	{
		this.firstRow = row;
	}

	/// <summary>One past the last used row.</summary>
	internal void b(int row)
	{
		this.lastRow = row;
	}

	internal void a(int[] positions)
	{
		this.offsets = positions;
	}

	/// <summary>The DBCELL positions, as the blocks were written.</summary>
	internal void a(ArrayList positions)
	{
		this.offsets = new int[positions.Count];
		for (int i = 0; i < positions.Count; i++)
		{
			this.offsets[i] = (int)positions[i];
		}
	}

	internal int[] h()
	{
		return this.offsets;
	}
}
