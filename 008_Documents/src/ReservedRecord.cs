/// <summary>
/// Reads and writes a fixed-layout record made of the type, the size and two BitFlag values.
/// ReadBody and Render handle these four in the same order. No branching or size check is involved,
/// so every read takes the same fields whatever RecordSize says. InitializeDefaults registers a
/// getter and setter pair for each field so they can be reached by name.
/// </summary>
internal class ReservedRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitFlag Reserved1;

    [FieldId(3UL)]
    public BitFlag Reserved2;

    public ReservedRecord()
    {
    }

    public ReservedRecord(RecordReader reader)
        : base(reader)
    {
    }

    public override void InitializeDefaults()
    {
        SetAnnotations(new FieldDescriptor[4]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("reserved1", "reserved1", 2, typeof(BitFlag), new NotifyEventHandler(AccessReserved1), new ComputeDelegate(AccessReserved1)),
            new FieldDescriptor("reserved2", "reserved2", 3, typeof(BitFlag), new NotifyEventHandler(AccessReserved2), new ComputeDelegate(AccessReserved2))
        });
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // Both flags are read regardless of RecordSize.
        Reserved1 = new BitFlag(reader);
        Reserved2 = new BitFlag(reader);
    }

    /// <summary>
    /// Fields are written in the same order as they are read. The type and size are written as
    /// stored and not recomputed.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(Reserved1);
        writer.Write(Reserved2);
    }

    private void AccessRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object AccessRecordType()
    {
        return RecordType;
    }

    private void AccessRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object AccessRecordSize()
    {
        return RecordSize;
    }

    /// <summary>
    /// Setters cast to BitFlag, so an object of another type throws InvalidCastException.
    /// </summary>
    private void AccessReserved1(object value)
    {
        Reserved1 = (BitFlag)value;
    }

    private object AccessReserved1()
    {
        return Reserved1;
    }

    private void AccessReserved2(object value)
    {
        Reserved2 = (BitFlag)value;
    }

    private object AccessReserved2()
    {
        return Reserved2;
    }
}
