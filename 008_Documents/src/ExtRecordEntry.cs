/// <summary>
/// Reads one typed extension entry: a type BitField and a size BitField, then a payload, but only
/// when the size is present and non-zero. The type, cast to PatternCode, picks the payload. Eight
/// cases read an ExtraDataRecord, Value6 reads a ColumnSpanBlock, and Value14 and Value15 each read
/// a BitFlag into separate fields. Any other type reads nothing more. Render writes the type, the
/// size when set, then each non-null payload field, so a parsed entry writes at most one payload.
/// </summary>
internal class ExtRecordEntry : SizedRecord
{
	[FieldId(0uL)]
	public BitField EntryType;

	[FieldId(1uL)]
	public BitField EntrySize;

	[FieldId(2uL)]
	public ExtraDataRecord OptionalData;

	[FieldId(3uL)]
	public ColumnSpanBlock ColumnGroups;

	[FieldId(4uL)]
	public BitFlag ExtraFlagsA;

	[FieldId(5uL)]
	public BitFlag ExtraFlagsB;

	public ExtRecordEntry(RecordReader reader) : base(reader)
	{
	}

	public ExtRecordEntry()
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		EntryType = new BitField(reader);
		EntrySize = new BitField(reader);
		ushort? size = EntrySize.Value();
		if (!size.HasValue)
		{
			return;
		}
		ushort? num = EntrySize.Value();
		if (num.Value <= 0)
		{
			return;
		}
		ushort? type = EntryType.Value();
		switch ((PatternCode)(short)type.Value)
		{
		case PatternCode.Value4:
		case PatternCode.Value5:
		case PatternCode.Value7:
		case PatternCode.Value8:
		case PatternCode.Value9:
		case PatternCode.Value10:
		case PatternCode.Value11:
		case PatternCode.Value13:
			OptionalData = new ExtraDataRecord(reader);
			break;
		case PatternCode.Value6:
			ColumnGroups = new ColumnSpanBlock(reader);
			break;
		case PatternCode.Value14:
			ExtraFlagsA = new BitFlag(reader);
			break;
		case PatternCode.Value15:
			ExtraFlagsB = new BitFlag(reader);
			break;
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(EntryType);
		if (EntrySize != null)
		{
			writer.Write(EntrySize);
		}
		OptionalData?.Render(writer);
		ColumnGroups?.Render(writer);
		if (ExtraFlagsA != null)
		{
			writer.Write(ExtraFlagsA);
		}
		if (ExtraFlagsB != null)
		{
			writer.Write(ExtraFlagsB);
		}
	}
}
