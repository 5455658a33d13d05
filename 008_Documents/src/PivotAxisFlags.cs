using System;

#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 414
/// <summary>
/// One 16-bit word: four 1-bit flags at bits 0 to 3 and twelve reserved bits at 4 to 15. The
/// reserved bits are kept on read and written back unchanged.
/// </summary>
internal class PivotAxisFlags: SizedRecord
{
    /// <summary>
    /// 1-bit Boolean.
    /// <br/>Here, 0 is false and 1 is true.
    /// </summary>
    [FieldId(0UL), FieldPosition(1u), FieldOrder(2u)]
    public BitFlag IsSorted;
    /// <summary>
    /// 1-bit Boolean.
    /// <br/>Here, 0 is false and 1 is true.
    /// </summary>
    [FieldId(1UL), FieldPosition(1u)]
    public BitFlag IsSubtotal;
    /// <summary>
    /// 1-bit Boolean.
    /// <br/>Here, 0 is false and 1 is true.
    /// </summary>
    [FieldId(2UL), FieldPosition(1u)]
    public BitFlag IsTop;
    /// <summary>
    /// 1-bit Boolean.
    /// <br/>Here, 0 is false and 1 is true.
    /// </summary>
    [FieldId(3UL), FieldPosition(1u)]
    public BitFlag IsCompact;
    /// <summary>
    /// (12 bits) Unused, MUST be ignored.
    /// </summary>
    [FieldId(4UL), FieldPosition(12u)]
    public BitFlag Reserved;

    public PivotAxisFlags(RecordReader stream): base(stream) {}
    public override void ReadBody(RecordReader stream)
    {
        BitField bits;
        bits=new BitField(stream);
        byte sorted;
        bits.GetBits(out sorted, 0, 1);
        IsSorted=new BitFlag(sorted);
        byte subtotal;
        bits.GetBits(out subtotal, 1, 1);
        IsSubtotal=new BitFlag(subtotal);
        byte top;
        bits.GetBits(out top, 2, 1);
        IsTop=new BitFlag(top);
        byte compact;
        bits.GetBits(out compact, 3, 1);
        IsCompact=new BitFlag(compact);
        ushort reserved;
        // Twelve bits do not fit in a byte, so this group is read into a ushort, unlike the
        // single-bit flags.
        bits.GetBits(out reserved, 4, 12);
        Reserved=new BitFlag(reserved);
    }
    public override void Render(RecordStreamWriter stream)
    {
        BitField flags;
        // Starting from zero and setting all 16 bits means the written word depends only on these
        // five fields.
        flags=new BitField(0);
        flags.SetBits(IsSorted.Value().Value, 0, 1);
        flags.SetBits(IsSubtotal.Value().Value, 1, 1);
        flags.SetBits(IsTop.Value().Value, 2, 1);
        flags.SetBits(IsCompact.Value().Value, 3, 1);
        flags.SetBits(Reserved.Value().Value, 4, 12);
        stream.Write(flags);
    }
}
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 1591
