/// <summary>
/// Reads a RecordHeader, peeks a 32-bit value onto the base record, and then reads an Int32Value
/// payload. Write emits the header followed by the rendered payload.
/// </summary>
internal class ConnectorPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Payload;

	public ConnectorPropertyRecord(RecordReader reader)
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
