internal class ShapePropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Payload;

	public ShapePropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	/// <summary>
	/// Reads a header, then a 32-bit value, then a 32-bit payload, in stream order.
	/// </summary>
	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		Payload = new Int32Value(reader);
	}

	public override void Write(RecordStreamWriter writer)
	{
		// The header is written before the payload, and base.b is omitted: it is the payload
		// peeked, not a field of its own.
		base.a.ap(writer);
		Payload.Render(writer);
	}
}
