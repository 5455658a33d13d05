/// <summary>
/// Reads a RecordHeader, peeks the next 32-bit value onto the base record, then reads an unsigned
/// 32-bit payload. Write emits the header and then the payload.
/// </summary>
internal class ArrayDataPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public UInt32Field Payload;

	public ArrayDataPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		Payload = new UInt32Field(reader);
	}

	public override void Write(RecordStreamWriter writer)
	{
		base.a.ap(writer);
		writer.Write(Payload);
	}
}
