/// <summary>
/// 0x0851 FRTWRAPPER [MS-XLS 2.4.130]: a record of the earlier format wrapped as a future record: the future-record
/// header, then the wrapped record with its own header.
/// </summary>
internal class ChildRecord : RecordBase2
{
	private RecordBase2 record;

	public ChildRecord()
	{
		this.SetRecordType(2129);
	}

	internal void SetRecord(RecordBase2 value)
	{
		this.record = value;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, 0x0851);
		accessor.WriteUInt16(offset + 2, 0);
		int length = 4;
		if (this.record != null)
		{
			this.record.dataSize = this.record.GetSize(context);
			this.record.WriteFields(accessor, offset + 8, context);
			accessor.WriteUInt16(offset + 4, (ushort)this.record.GetRecordId());
			accessor.WriteUInt16(offset + 6, (ushort)this.record.dataSize);
			length += 4 + this.record.dataSize;
		}
		this.dataSize = length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.record = length >= 8 ? RecordFactory2.ReadRecord(accessor, offset + 4, context) : null;
	}

	public override object Clone()
	{
		ChildRecord copy = (ChildRecord)base.Clone();
		copy.record = this.record == null ? null : (RecordBase2)this.record.Clone();
		return copy;
	}
}
