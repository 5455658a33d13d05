/// <summary>
/// Reads a RecordHeader, keeps a peeked 32-bit value on the base record, and reads an Int32Value
/// payload. Write emits the header first and the rendered payload after it.
/// </summary>
internal class GroupPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Payload;

	public GroupPropertyRecord(RecordReader reader)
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
