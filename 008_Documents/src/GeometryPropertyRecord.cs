/// <summary>
/// Parses a RecordHeader, stores a peeked 32-bit value on the base record, then reads a 32-bit
/// Int32Value payload. Write outputs the header, then renders the payload.
/// </summary>
internal class GeometryPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Payload;

	public GeometryPropertyRecord(RecordReader reader)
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
