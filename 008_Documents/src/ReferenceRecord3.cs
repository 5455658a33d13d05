internal class ReferenceRecord3 : PropertyBase
{
	[FieldId(1uL)]
	public UInt32Field Reference;

	public ReferenceRecord3(RecordReader A_0)
		: base(A_0)
	{
	}

	public override void ReadFields(RecordReader A_0)
	{
		// The layout is a header, a base 32-bit value, then the 32-bit reference.
		base.a = new RecordHeader(A_0);
		base.b = new Int32Value(A_0.PeekInt32());
		Reference = new UInt32Field(A_0);
	}

	public override void WriteFields(RecordStreamWriter A_0)
	{
		// Only the header and the reference are written back: base.b is the reference peeked, not
		// a field of its own.
		base.a.Render(A_0);
		A_0.Write(Reference);
	}
}
