/// <summary>
/// Reads a RecordHeader, peeks a 32-bit value onto the base record, then parses a
/// ComplexPropertyData payload. Write emits the header and delegates the rest to the payload.
/// </summary>
internal class ComplexBlobRecord : PropertyBase
{
	[FieldId(1uL)]
	public ComplexPropertyData Payload;

	public ComplexBlobRecord(RecordReader reader)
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
