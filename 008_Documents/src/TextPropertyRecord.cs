internal class TextPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Payload;

	public TextPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	/// <summary>
	/// The header and the 32-bit value come first, then a 32-bit payload.
	/// </summary>
	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		Payload = new Int32Value(reader);
	}

	public override void Write(RecordStreamWriter writer)
	{
		// Only the header and the payload are written back, base.b is left out: it is the payload
		// peeked, not a field of its own.
		base.a.ap(writer);
		Payload.Render(writer);
	}
}
