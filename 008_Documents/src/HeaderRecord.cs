/// <summary>
/// Reads a record header and a BlipReference payload after peeking its first Int32. Writing renders
/// the header, then the payload.
/// </summary>
internal class HeaderRecord : PropertyBase
{
	[FieldId(1uL)]
	public BlipReference Payload;

	public HeaderRecord(RecordReader A_0)
		: base(A_0)
	{
	}

	public override void ReadFields(RecordReader A_0)
	{
		base.a = new RecordHeader(A_0);
		base.b = new Int32Value(A_0.PeekInt32());
		Payload = new BlipReference(A_0);
	}

	public override void WriteFields(RecordStreamWriter A_0)
	{
		base.a.Render(A_0);
		Payload.Render(A_0);
	}
}
