/*
 * Reads one of two layouts chosen by kind: a BitField and a VariableString when kind is non-zero,
 * otherwise start and end SByteBitsValue points. Its size is the number of bytes consumed.
 */
using System.Runtime.CompilerServices;
internal class PathRecord : SizedRecord
{
	[FieldId(2uL)]
	public BitField Data;

	[FieldId(3uL)]
	public VariableString Address;

	[FieldId(1uL)]
	public SByteBitsValue EndPoint;

	[FieldId(0uL)]
	public SByteBitsValue StartPoint;

	public PathRecord(RecordReader reader, int kind)
	{
		SetOffset(reader.i());
		if (kind != 0)
		{
			Data = new BitField(reader);
			Address = new VariableString(reader);
		}
		else
		{
			StartPoint = new SByteBitsValue(reader);
			EndPoint = new SByteBitsValue(reader);
		}
		SetSize(reader.i() - GetOffset());
	}
}
