/// <summary>
/// Holds one span entry: a BitField of row flags, a UInt32Field row count and two SByteArrayValue
/// blobs read with length 8. ReadBody and Render handle the four fields in the same order, so
/// written bytes follow the read layout.
/// </summary>
internal class ColumnSpanEntry : AnnotatedRecord
{
	[FieldId(0uL)]
	public BitField RowFlags;

	[FieldId(1uL)]
	public UInt32Field RowCount;

	[FieldId(2uL)]
	[FieldFlags(8uL)]
	public SByteArrayValue StartBlob;

	[FieldId(3uL)]
	[FieldFlags(8uL)]
	public SByteArrayValue EndBlob;

	public ColumnSpanEntry(RecordReader reader) : base(reader)
	{
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(RowFlags);
		writer.Write(RowCount);
		writer.Write(StartBlob);
		writer.Write(EndBlob);
	}

	public override void ReadBody(RecordReader reader)
	{
		RowFlags = new BitField(reader);
		RowCount = new UInt32Field(reader);
		StartBlob = new SByteArrayValue(reader, 8uL);
		EndBlob = new SByteArrayValue(reader, 8uL);
	}
}
