/// <summary>
/// Reads a record header and an Int32Value coordinate, peeking that integer first, and writes back
/// only the header and the coordinate.
/// </summary>
internal class CoordinateRecord : PropertyBase
{
	[FieldId(1uL)]
	public Int32Value Coordinate;

	public CoordinateRecord(RecordReader A_0)
		: base(A_0)
	{
	}

	public override void ReadFields(RecordReader A_0)
	{
		base.a = new RecordHeader(A_0);
		base.b = new Int32Value(A_0.PeekInt32());
		Coordinate = new Int32Value(A_0);
	}

	public override void WriteFields(RecordStreamWriter A_0)
	{
		base.a.Render(A_0);
		A_0.Write(Coordinate);
	}
}
