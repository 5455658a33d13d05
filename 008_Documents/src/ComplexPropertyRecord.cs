/// <summary>
/// Parses a RecordHeader, keeps a peeked 32-bit value on the base record, and reads a
/// ComplexPropertyData payload. Write outputs the header, then has the payload write itself.
/// </summary>
internal class ComplexPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public ComplexPropertyData Payload;

	public ComplexPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		Payload = new ComplexPropertyData(reader);
	}

	public override void Write(RecordStreamWriter writer)
	{
		base.a.ap(writer);
		Payload.ap(writer);
	}
}
