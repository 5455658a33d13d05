using System;

namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// An 8-byte IEEE double field of a binary record (Xnum).
/// </summary>
internal class DoubleValue : StoredValue
{
    private double? number;

    public DoubleValue(double? value)
    {
        this.number = value;
        this.SetLength(8UL);
    }

    public DoubleValue(RecordReader reader)
    {
        this.SetOffset(reader.GetPosition());
        long? bits = reader.ReadInt64();
        this.number = bits.HasValue ? BitConverter.Int64BitsToDouble(bits.Value) : (double?)null;
        this.SetPresent(bits.HasValue);
        this.SetLength(bits.HasValue ? 8UL : 0UL);
    }

    public double? NumberValue
    {
        get { return this.number; }
        set { this.number = value; }
    }

    public double? Value()
    {
        return this.number;
    }

    public override object GetValue()
    {
        return this.number;
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(BitConverter.DoubleToInt64Bits(this.number.Value));
    }
}

/// <summary>
/// A 16-bit signed field of a binary record.
/// </summary>
internal class ShortValue : StoredValue
{
    private short? value;

    public ShortValue(short? value)
    {
        this.value = value;
        this.SetLength(2UL);
    }

    public ShortValue(RecordReader reader)
    {
        this.SetOffset(reader.GetPosition());
        this.value = reader.ReadInt16();
        this.SetPresent(this.value.HasValue);
        this.SetLength(this.value.HasValue ? 2UL : 0UL);
    }

    public short? a()
    {
        return this.value;
    }

    public short? Value()
    {
        return this.value;
    }

    public override object GetValue()
    {
        return this.value;
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(this);
    }
}
}
