/// <summary>
/// Holds two flags, read and written in the fixed order FirstFlag then SecondFlag. The
/// parameterless constructor sets both to zero so a new record renders without reading.
/// </summary>
internal class FlagPairRecord : SizedRecord
{
	[FieldId(1uL)]
	public BitFlag SecondFlag;

	[FieldId(0uL)]
	public BitFlag FirstFlag;

	public FlagPairRecord(RecordReader reader) : base(reader)
	{
	}

	public FlagPairRecord()
	{
		SecondFlag = new BitFlag((byte)0);
		FirstFlag = new BitFlag((byte)0);
	}

	public override void ReadBody(RecordReader reader)
	{
		FirstFlag = new BitFlag(reader);
		SecondFlag = new BitFlag(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(FirstFlag);
		writer.Write(SecondFlag);
	}
}
