namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The 16-bit head of an OfficeArt property (FOPTE opid): the property id in bits 0-13, then
/// the blip-id and complex flags.
/// </summary>
internal class RecordHeader : SizedRecord
{
    /// <summary>The property id.</summary>
    public BitField c;
    public BitFlag IsBlipId;
    public BitFlag IsComplex;

    public RecordHeader(RecordReader reader)
        : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        BitField bits = new BitField(reader);
        ushort id;
        bits.GetBits(out id, 0, 14);
        this.c = new BitField(id);
        byte flag;
        bits.GetBits(out flag, 14, 1);
        this.IsBlipId = new BitFlag(flag);
        bits.GetBits(out flag, 15, 1);
        this.IsComplex = new BitFlag(flag);
    }

    public override void Render(RecordStreamWriter writer)
    {
        BitField bits = new BitField(0);
        bits.SetBits((uint)this.c.Value().Value, 0, 14);
        bits.SetBits(this.IsBlipId.a().Value, 14, 1);
        bits.SetBits(this.IsComplex.a().Value, 15, 1);
        writer.Write(bits);
    }

    public void ap(RecordStreamWriter writer)
    {
        this.Render(writer);
    }
}

/// <summary>
/// Base of the OfficeArt properties: the head (a) and the 32-bit value (b), then what each
/// property adds. Properties read themselves in Parse or ReadFields.
/// </summary>
internal abstract class PropertyBase : SizedRecord
{
    public RecordHeader a;
    public Int32Value b;

    protected PropertyBase()
    {
    }

    protected PropertyBase(RecordReader reader)
        : base(reader)
    {
    }

    public override void ReadFields(RecordReader reader)
    {
        this.Parse(reader);
    }

    public virtual void Parse(RecordReader reader)
    {
    }
}

/// <summary>
/// The short future-record head (rt and grbitFrt) that starts some BIFF8 records.
/// </summary>
internal class FrtHeader : SizedRecord
{
    public BitField RecordType;
    public BitField Flags;

    public FrtHeader(RecordReader reader)
        : base(reader)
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
/// The future-record head (FrtHeader: rt, grbitFrt and 8 reserved bytes) of BIFF8 records added
/// after Excel 97.
/// </summary>
internal class FrtHeader2 : SizedRecord
{
    public BitField RecordType;
    public BitField Flags;
    public OptionalUInt64Value Reserved;

    public FrtHeader2(RecordReader reader)
        : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        this.RecordType = new BitField(reader);
        this.Flags = new BitField(reader);
        this.Reserved = new OptionalUInt64Value(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(this.RecordType);
        writer.Write(this.Flags);
        writer.Write(this.Reserved);
    }
}
}
