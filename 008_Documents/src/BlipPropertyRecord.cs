/// <summary>
/// Reads a RecordHeader, peeks a 32-bit value onto the base record, then reads a BlipReference
/// payload. Write emits the header and then lets the payload write itself.
/// </summary>
internal class BlipPropertyRecord : PropertyBase
{
	[FieldId(1uL)]
	public BlipReference Payload;

	public BlipPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		Payload = new BlipReference(reader);
	}

	public override void Write(RecordStreamWriter writer)
	{
		base.a.ap(writer);
		Payload.ap(writer);
	}
}
