/// <summary>
/// Keeps a record's body as an uninterpreted byte array. ReadBody reads RecordType, RecordSize and
/// then a ByteArrayValue, and Render writes the same three fields back in that order. ReadBody also
/// stores the reader's i() value before reading and passes SetSize the difference from that value
/// afterwards.
/// </summary>
internal class OpaqueRecord : BiffRecordSpecification
{
	/// <summary>
	/// The 10 in FieldFlags is the same value ReadBody passes to the ByteArrayValue constructor, so
	/// keep the two equal.
	/// </summary>
	[FieldId(2uL)]
	[FieldFlags(10uL)]
	public ByteArrayValue UnusedBytes;

	public OpaqueRecord()
	{
	}

	public OpaqueRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		SetOffset((ulong)reader.i());
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		UnusedBytes = new ByteArrayValue(reader, 10uL);
		SetSize((ulong)reader.i() - GetOffset());
	}

	/// <summary>
	/// Render stores the offset but, unlike ReadBody, sets no size.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		SetOffset((ulong)writer.GetOffset());
		writer.Write(RecordType);
		writer.Write(RecordSize);
		writer.WriteRecord(UnusedBytes);
	}

	public override void InitializeDefaults()
	{
		FieldDescriptor[] array = new FieldDescriptor[3];
		array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), this.SetRecordTypeValue, this.GetRecordTypeValue);
		array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), this.SetRecordSizeValue, this.GetRecordSizeValue);
		array[2] = new FieldDescriptor("unused", "unused", 2, typeof(ByteArrayValue), this.SetUnusedBytesValue, this.GetUnusedBytesValue);
		SetAnnotations(array);
	}

	private void SetRecordTypeValue(object value)
	{
		RecordType = (BitField)value;
	}

	private object GetRecordTypeValue()
	{
		return RecordType;
	}

	private void SetRecordSizeValue(object value)
	{
		RecordSize = (BitField)value;
	}

	private object GetRecordSizeValue()
	{
		return RecordSize;
	}

	private void SetUnusedBytesValue(object value)
	{
		UnusedBytes = (ByteArrayValue)value;
	}

	private object GetUnusedBytesValue()
	{
		return UnusedBytes;
	}
}
