/*
 * Parses an expression part: a flag value gives the length of the expression string, then an
 * optional range and a mask read with length 54 follow.
 */
using System;
internal class ExpressionRecord : SizedRecord
{
	[FieldId(0uL)]
	public BitFlag Flags;

	[FieldId(3uL)]
	public ByteArrayValue Mask;

	[FieldId(1uL)]
	public FixedString Expression;

	[FieldId(2uL)]
	public ByteArrayValue PrimaryRange;

	public ExpressionRecord(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		Flags = new BitFlag(reader);
		Expression = new FixedString(reader, (ulong)Flags.a().Value);
		if (Expression != null && !(Expression.ToString() == string.Empty))
		{
			// num makes the range end where position minus offset reaches 62. With 20 bytes
			// consumed, num is 63 - 21 = 42. The check skips the range once 62 or more bytes are
			// consumed.
			ulong num = 63 - (reader.i() - GetOffset() + 1);
			if (reader.i() - GetOffset() + 1 < 63)
			{
				PrimaryRange = new ByteArrayValue(reader, num);
			}
		}
		else
		{
			// With no expression text, the full 63-length range is read instead.
			PrimaryRange = new ByteArrayValue(reader, 63uL);
		}
		Mask = new ByteArrayValue(reader, 54uL);
	}
}
