/// <summary>
/// Parses a RecordHeader, keeps a peeked 32-bit value on the base record, and reads an Int32Value
/// payload. Write outputs the header, followed by the rendered payload.
/// </summary>
internal class SimplePropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Payload;

	public SimplePropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		Payload = new Int32Value(reader);
	}

	public override void Write(RecordStreamWriter writer)
	{
		base.a.ap(writer);
		Payload.Render(writer);
	}
}
