namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The identifier of an OfficeArt property (OfficeArtFOPTEOPID): the 14-bit property id, then
/// the blip flag and the complex flag.
/// </summary>
internal class RecordHeader : SizedRecord
{
	/// <summary>The property id.</summary>
	[FieldId(0UL)]
	public BitField c;
	[FieldId(1UL)]
	public BitFlag IsBlip;
	[FieldId(2UL)]
	public BitFlag IsComplex;

	public RecordHeader(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		BitField packed = new BitField(reader);
		ushort id;
		packed.GetBits(out id, 0, 14);
		this.c = new BitField(id);
		byte flag;
		packed.GetBits(out flag, 14, 1);
		this.IsBlip = new BitFlag(flag);
		packed.GetBits(out flag, 15, 1);
		this.IsComplex = new BitFlag(flag);
	}

	public override void Render(RecordStreamWriter writer)
	{
		BitField packed = new BitField(0);
		packed.SetBits((uint)this.c.Value().Value, 0, 14);
		packed.SetBits(this.IsBlip.a().Value, 14, 1);
		packed.SetBits(this.IsComplex.a().Value, 15, 1);
		writer.Write(packed);
	}

	public void ap(RecordStreamWriter writer)
	{
		this.Render(writer);
	}
}

/// <summary>
/// One entry of an OfficeArt property table (OfficeArtFOPTE): the identifier a, then the 32-bit
/// value b. The subclasses read the value again as their own payload.
/// </summary>
internal class PropertyBase
{
	public RecordHeader a;
	public Int32Value b;

	public PropertyBase(RecordReader reader)
	{
		this.Parse(reader);
	}

	public virtual void Parse(RecordReader reader)
	{
		this.ReadFields(reader);
	}

	public virtual void ReadFields(RecordReader reader)
	{
		this.a = new RecordHeader(reader);
		this.b = new Int32Value(reader);
	}

	public virtual void Write(RecordStreamWriter writer)
	{
		this.WriteFields(writer);
	}

	public virtual void WriteFields(RecordStreamWriter writer)
	{
		this.a.Render(writer);
		this.b.Render(writer);
	}
}
}
