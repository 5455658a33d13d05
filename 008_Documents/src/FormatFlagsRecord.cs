/// <summary>
/// Holds a record whose body is a single packed word: three one-bit flags at offsets 0 to 2 and
/// thirteen reserved bits at offsets 3 to 15. ReadBody reads the type and size header and then
/// splits the word into its members. Render records its offset, writes the header, and rebuilds the
/// word from those members at the same offsets, so the two methods must change together.
/// InitializeDefaults registers a setter and a getter for each member, under slot numbers equal to
/// their FieldId values.
/// </summary>
internal class FormatFlagsRecord : BiffRecordSpecification
{
    [FieldPosition(1u)]
    [FieldId(2UL)]
    [FieldOrder(2u)]
    public BitFlag StackedFlag;

    [FieldPosition(1u)]
    [FieldId(3UL)]
    public BitFlag Percent100Flag;

    [FieldPosition(1u)]
    [FieldId(4UL)]
    public BitFlag HasShadowFlag;

    [FieldPosition(13u)]
    [FieldId(5UL)]
    public BitField ReservedBits;

    public FormatFlagsRecord() { }
    public FormatFlagsRecord(RecordReader reader) : base(reader) { }

    public override void InitializeDefaults()
    {
        // Six slots. Slots 0 and 1 are the base header and slots 2 to 5 match each member's
        // FieldId. The Index4 values equal each FieldPosition width: One for the flags and
        // Thirteen for the reserved run.
        FieldDescriptor[] fields = new FieldDescriptor[6];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField),
            new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField),
            new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
        fields[2] = new FieldDescriptor("fStacked", "fStacked", 2, typeof(BitFlag), Index4.One, ErrorCode.Warning,
            new NotifyEventHandler(SetStackedFlag), new ComputeDelegate(GetStackedFlag));
        fields[3] = new FieldDescriptor("f100", "f100", 3, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetPercent100Flag), new ComputeDelegate(GetPercent100Flag));
        fields[4] = new FieldDescriptor("fHasShadow", "fHasShadow", 4, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetHasShadowFlag), new ComputeDelegate(GetHasShadowFlag));
        fields[5] = new FieldDescriptor("reserved", "reserved", 5, typeof(BitField), Index4.Thirteen,
            new NotifyEventHandler(SetReservedBits), new ComputeDelegate(GetReservedBits));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // The offsets and widths below cover all sixteen positions: three one-bit flags, then
        // thirteen reserved bits starting at offset 3.
        BitField flags = new BitField(reader);
        byte stacked;
        flags.GetBits(out stacked, 0, 1);
        StackedFlag = new BitFlag(stacked);
        byte percent100;
        flags.GetBits(out percent100, 1, 1);
        Percent100Flag = new BitFlag(percent100);
        byte hasShadow;
        flags.GetBits(out hasShadow, 2, 1);
        HasShadowFlag = new BitFlag(hasShadow);
        ushort reserved;
        // The reserved bits are kept so that Render writes back exactly what was read.
        flags.GetBits(out reserved, 3, 13);
        ReservedBits = new BitField(reserved);
    }

    public override void Render(RecordStreamWriter writer)
    {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        // The word starts from zero, and the SetBits calls below cover all sixteen positions, so
        // no stale bit can survive into the output.
        BitField flags = new BitField(0);
        flags.SetBits(StackedFlag.Value().Value, 0, 1);
        flags.SetBits(Percent100Flag.Value().Value, 1, 1);
        flags.SetBits(HasShadowFlag.Value().Value, 2, 1);
        // If ReservedBits holds no value, the nullable .Value throws InvalidOperationException
        // before the word is written.
        flags.SetBits((uint)ReservedBits.Value().Value, 3, 13);
        writer.Write(flags);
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

    private void SetStackedFlag(object value)
    {
        StackedFlag = (BitFlag)value;
    }

    private object GetStackedFlag()
    {
        return StackedFlag;
    }

    private void SetPercent100Flag(object value)
    {
        Percent100Flag = (BitFlag)value;
    }

    private object GetPercent100Flag()
    {
        return Percent100Flag;
    }

    private void SetHasShadowFlag(object value)
    {
        HasShadowFlag = (BitFlag)value;
    }

    private object GetHasShadowFlag()
    {
        return HasShadowFlag;
    }

    private void SetReservedBits(object value)
    {
        ReservedBits = (BitField)value;
    }

    private object GetReservedBits()
    {
        return ReservedBits;
    }
}
