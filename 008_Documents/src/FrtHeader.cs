namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The short future-record header (FrtHeaderOld): the record type again, then the flag word.
/// </summary>
internal class FrtHeader : SizedRecord
{
	[FieldId(0UL)]
	public BitField RecordType;
	[FieldId(1UL)]
	public BitField Flags;

	public FrtHeader()
	{
	}

	public FrtHeader(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.Flags = new BitField(reader);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.Flags);
	}
}

/// <summary>
/// The future-record header (FrtHeader): the record type again, the flag word and 8 reserved
/// bytes.
/// </summary>
internal class FrtHeader2 : SizedRecord
{
	[FieldId(0UL)]
	public BitField RecordType;
	[FieldId(1UL)]
	public BitField Flags;
	[FieldId(2UL)]
	public ByteArrayValue Reserved;

	public FrtHeader2()
	{
	}

	public FrtHeader2(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.Flags = new BitField(reader);
		this.Reserved = new ByteArrayValue(reader, 8UL);
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.Flags);
		writer.WriteRecord(this.Reserved);
	}
}
}
