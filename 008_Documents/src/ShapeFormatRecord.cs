/*
 * Holds a shape-format record: two direct color values, a BitField key, a packed word of flags,
 * two indexed colors and a UInt32Field size. ReadBody reads them in that order and splits the
 * packed word into four flag members and a ten-bit reserved run. Render records its offset and
 * then writes them in the same order, letting the color values render themselves and rebuilding
 * the packed word from the members. InitializeDefaults registers a setter and a getter per field,
 * under slot numbers equal to their FieldId values. Any reorder made in one method must be made in
 * the other.
 */
using Valrozo.Documents.Spreadsheets;
internal class ShapeFormatRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public ColorValue ForeColor;

    [FieldId(3UL)]
    public ColorValue BackColor;

    [FieldId(4UL)]
    public BitField ImageKey;

    [FieldId(5UL)]
    [FieldOrder(2u)]
    [FieldPosition(1u)]
    public BitFlag AutoFlag;

    /// <summary>
    /// Despite being a BitFlag, this member carries three bits at offsets 1 to 3 of the packed
    /// word, as FieldPosition(3u) and the width 3 in ReadBody and Render show.
    /// </summary>
    [FieldId(6UL)]
    [FieldPosition(3u)]
    public BitFlag ReservedFlags1;

    [FieldId(7UL)]
    [FieldPosition(1u)]
    public BitFlag NotShowInterior;

    [FieldPosition(1u)]
    [FieldId(8UL)]
    public BitFlag NotShowBorder;

    [FieldId(9UL)]
    [FieldPosition(10u)]
    public BitField ReservedBits2;

    [FieldId(10UL)]
    public IndexedColor ForeColorIndex;

    [FieldId(11UL)]
    public IndexedColor BackColorIndex;

    [FieldId(12UL)]
    public UInt32Field MinSize;

    public ShapeFormatRecord() { }
    public ShapeFormatRecord(RecordReader reader) : base(reader) { }

    public override void InitializeDefaults()
    {
        // Thirteen slots. Slots 0 and 1 are the base header and slots 2 to 12 match each member's
        // FieldId. The Index4 sizes on the packed members (One, Three, Ten) equal their
        // FieldPosition widths.
        FieldDescriptor[] fields = new FieldDescriptor[13];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField),
            new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField),
            new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
        fields[2] = new FieldDescriptor("rgbFore", "rgbFore", 2, typeof(ColorValue),
            new NotifyEventHandler(SetForeColor), new ComputeDelegate(GetForeColor));
        fields[3] = new FieldDescriptor("rgbBack", "rgbBack", 3, typeof(ColorValue),
            new NotifyEventHandler(SetBackColor), new ComputeDelegate(GetBackColor));
        fields[4] = new FieldDescriptor("imk", "imk", 4, typeof(BitField),
            new NotifyEventHandler(SetImageKey), new ComputeDelegate(GetImageKey));
        // Only the first packed member is given ErrorCode.Warning.
        fields[5] = new FieldDescriptor("fAuto", "fAuto", 5, typeof(BitFlag), Index4.One, ErrorCode.Warning,
            new NotifyEventHandler(SetAutoFlag), new ComputeDelegate(GetAutoFlag));
        fields[6] = new FieldDescriptor("reserved1", "reserved1", 6, typeof(BitFlag), Index4.Three,
            new NotifyEventHandler(SetReservedFlags1), new ComputeDelegate(GetReservedFlags1));
        fields[7] = new FieldDescriptor("fNotShowInt", "fNotShowInt", 7, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetNotShowInterior), new ComputeDelegate(GetNotShowInterior));
        fields[8] = new FieldDescriptor("fNotShowBrd", "fNotShowBrd", 8, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetNotShowBorder), new ComputeDelegate(GetNotShowBorder));
        fields[9] = new FieldDescriptor("reserved2", "reserved2", 9, typeof(BitField), Index4.Ten,
            new NotifyEventHandler(SetReservedBits2), new ComputeDelegate(GetReservedBits2));
        fields[10] = new FieldDescriptor("icvFore", "icvFore", 10, typeof(IndexedColor),
            new NotifyEventHandler(SetForeColorIndex), new ComputeDelegate(GetForeColorIndex));
        fields[11] = new FieldDescriptor("icvBack", "icvBack", 11, typeof(IndexedColor),
            new NotifyEventHandler(SetBackColorIndex), new ComputeDelegate(GetBackColorIndex));
        fields[12] = new FieldDescriptor("miSize", "miSize", 12, typeof(UInt32Field),
            new NotifyEventHandler(SetMinSize), new ComputeDelegate(GetMinSize));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        ForeColor = new ColorValue(reader);
        BackColor = new ColorValue(reader);
        ImageKey = new BitField(reader);
        // Packed layout by offset: 0 is auto, 1 to 3 are reserved1, 4 is interior, 5 is border,
        // and 6 to 15 are reserved2, sixteen positions in all. For example, a word with only
        // offsets 4 and 5 set yields both NotShow flags set and every other packed member zero.
        BitField flags = new BitField(reader);
        byte auto;
        flags.GetBits(out auto, 0, 1);
        AutoFlag = new BitFlag(auto);
        byte reserved1;
        flags.GetBits(out reserved1, 1, 3);
        ReservedFlags1 = new BitFlag(reserved1);
        byte notShowInterior;
        flags.GetBits(out notShowInterior, 4, 1);
        NotShowInterior = new BitFlag(notShowInterior);
        byte notShowBorder;
        flags.GetBits(out notShowBorder, 5, 1);
        NotShowBorder = new BitFlag(notShowBorder);
        ushort reserved2;
        flags.GetBits(out reserved2, 6, 10);
        ReservedBits2 = new BitField(reserved2);
        // The indexed colors and the size follow the packed word in the stream, so reading them
        // any earlier would misalign every later field.
        ForeColorIndex = new IndexedColor(reader);
        BackColorIndex = new IndexedColor(reader);
        MinSize = new UInt32Field(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        // The color values write themselves through their own Render call with this writer, unlike
        // the plain fields, which go through writer.Write.
        ForeColor.Render(writer);
        BackColor.Render(writer);
        writer.Write(ImageKey);
        // The word is rebuilt from zero using the same offsets and widths as ReadBody, so reserved
        // bits that were read in are written back in place.
        BitField flags = new BitField(0);
        flags.SetBits(AutoFlag.Value().Value, 0, 1);
        flags.SetBits(ReservedFlags1.Value().Value, 1, 3);
        flags.SetBits(NotShowInterior.Value().Value, 4, 1);
        flags.SetBits(NotShowBorder.Value().Value, 5, 1);
        // An empty nullable in ReservedBits2 makes .Value throw InvalidOperationException before
        // the word is written.
        flags.SetBits((uint)ReservedBits2.Value().Value, 6, 10);
        writer.Write(flags);
        // IndexedColor is written through an explicit conversion to BitField, so its stream form
        // is whatever that conversion yields.
        writer.Write((BitField)ForeColorIndex);
        writer.Write((BitField)BackColorIndex);
        writer.Write(MinSize);
    }

    private void SetRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }

    private void SetRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetForeColor(object value)
    {
        ForeColor = (ColorValue)value;
    }

    private object GetForeColor()
    {
        return ForeColor;
    }

    private void SetBackColor(object value)
    {
        BackColor = (ColorValue)value;
    }

    private object GetBackColor()
    {
        return BackColor;
    }

    private void SetImageKey(object value)
    {
        ImageKey = (BitField)value;
    }

    private object GetImageKey()
    {
        return ImageKey;
    }

    private void SetAutoFlag(object value)
    {
        AutoFlag = (BitFlag)value;
    }

    private object GetAutoFlag()
    {
        return AutoFlag;
    }

    private void SetReservedFlags1(object value)
    {
        ReservedFlags1 = (BitFlag)value;
    }

    private object GetReservedFlags1()
    {
        return ReservedFlags1;
    }

    private void SetNotShowInterior(object value)
    {
        NotShowInterior = (BitFlag)value;
    }

    private object GetNotShowInterior()
    {
        return NotShowInterior;
    }

    private void SetNotShowBorder(object value)
    {
        NotShowBorder = (BitFlag)value;
    }

    private object GetNotShowBorder()
    {
        return NotShowBorder;
    }

    private void SetReservedBits2(object value)
    {
        ReservedBits2 = (BitField)value;
    }

    private object GetReservedBits2()
    {
        return ReservedBits2;
    }

    /// <summary>
    /// As with the other setters, a value of any other type throws InvalidCastException from the
    /// cast.
    /// </summary>
    private void SetForeColorIndex(object value)
    {
        ForeColorIndex = (IndexedColor)value;
    }

    private object GetForeColorIndex()
    {
        return ForeColorIndex;
    }

    private void SetBackColorIndex(object value)
    {
        BackColorIndex = (IndexedColor)value;
    }

    private object GetBackColorIndex()
    {
        return BackColorIndex;
    }

    private void SetMinSize(object value)
    {
        MinSize = (UInt32Field)value;
    }

    private object GetMinSize()
    {
        return MinSize;
    }
}
