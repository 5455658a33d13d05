/// <summary>
/// Holds a record of unrecognised type as raw bytes. ReadFrom reads the type and size fields, keeps
/// the whole segment as payload and sets the size to the size field plus 4 (size 10 gives 14).
/// Render writes that payload range back unchanged.
/// </summary>
class UnknownRecord : BiffRecordSpecification
{
	private ByteSegment payload;
	public ByteSegment Payload()
	{
		return payload;
	}
	private void SetPayload(ByteSegment A_0)
	{
		payload = A_0;
	}
	public UnknownRecord()
	{
	}
	public UnknownRecord(RecordReader A_0) : base(A_0)
	{
	}
	public UnknownRecord(short A_0) : base(A_0)
	{
	}
	public override void Render(RecordStreamWriter A_0)
	{
		int num = (int)this.Payload().GetLength();
		int num2 = (int)this.Payload().GetOffset();
		A_0.Write(this.Payload().GetData(), num2, num);
	}
	public override void ReadFrom(ByteSegment A_0)
	{
		RecordReader oDataHandler = new RecordReader(new SingleSegmentSource(A_0));
		base.SetOffset(oDataHandler.i());
		RecordType = new BitField(oDataHandler);
		RecordSize = new BitField(oDataHandler);
		this.SetPayload(A_0);
		base.SetSize((ulong)((long)((ulong)RecordSize.Value().Value) + 4L));
	}
}
