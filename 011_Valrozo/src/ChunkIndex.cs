using System;

/// <summary>
/// 0x00FF EXTSST [MS-XLS 2.4.107]: for every dsst-th shared string, where it starts in the stream and in its
/// record, read from the SST record (BufferResizer) that was written before it.
/// </summary>
internal class ChunkIndex : RecordBase2
{
	private ushort stringsPerSlot = 8;
	private ChunkSlot[] slots = new ChunkSlot[0];
	private BufferResizer table;

	public ChunkIndex()
	{
		this.SetRecordType(255);
	}

	internal void a(ushort value)
	{
		this.stringsPerSlot = value;
	}

	internal void a(ChunkSlot[] value)
	{
		this.slots = value;
	}

	internal ChunkSlot[] a()
	{
		return this.slots;
	}

	/// <summary>The SST record whose positions the slots take when written.</summary>
	internal void a(BufferResizer value)
	{
		this.table = value;
	}

	internal override int GetSize(SerializationContext context)
	{
		return 2 + 8 * this.slots.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.stringsPerSlot);
		for (int i = 0; i < this.slots.Length; i++)
		{
			long position;
			ushort start;
			if (this.table != null && this.table.GetPosition(i * this.stringsPerSlot, out position, out start))
			{
				this.slots[i].Position = (uint)position;
				this.slots[i].Offset = start;
			}
			accessor.WriteUInt32(offset + 2 + 8 * i, this.slots[i].Position);
			accessor.WriteUInt16(offset + 6 + 8 * i, this.slots[i].Offset);
			accessor.WriteUInt16(offset + 8 + 8 * i, 0);
		}
		this.dataSize = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.stringsPerSlot = accessor.ReadUInt16(offset);
		this.slots = new ChunkSlot[(length - 2) / 8];
		for (int i = 0; i < this.slots.Length; i++)
		{
			this.slots[i] = new ChunkSlot();
			this.slots[i].Position = accessor.ReadUInt32(offset + 2 + 8 * i);
			this.slots[i].Offset = accessor.ReadUInt16(offset + 6 + 8 * i);
		}
	}

	public override object Clone()
	{
		ChunkIndex copy = (ChunkIndex)base.Clone();
		copy.slots = new ChunkSlot[this.slots.Length];
		for (int i = 0; i < this.slots.Length; i++)
		{
			copy.slots[i] = new ChunkSlot();
			copy.slots[i].Position = this.slots[i].Position;
			copy.slots[i].Offset = this.slots[i].Offset;
		}
		return copy;
	}
}

/// <summary>ISSTInf [MS-XLS 2.5.174]: the stream position of a string and its offset in its record.</summary>
internal class ChunkSlot
{
	internal uint Position;
	internal ushort Offset;
}
