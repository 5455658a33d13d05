/// <summary>
/// Reads and writes a fixed-layout record: the type and size, a FrtHeader2, two UInt32Field values
/// and one signed Int32Value. ReadBody and Render handle these fields in the same order with no
/// branching, so the body's length never depends on RecordSize. The header renders itself, while
/// the other fields go through writer.Write. The parameterless constructor leaves every field null,
/// so the fields must be assigned before Render, for example through the registered descriptors.
/// </summary>
internal class ThreadingSettingsRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public FrtHeader2 FrtHeader;

    [FieldId(3UL)]
    public UInt32Field MtrEnabled;

    [FieldId(4UL)]
    public UInt32Field UserSetThreadCount;

    [FieldId(5UL)]
    public Int32Value UserThreadCount;

    public ThreadingSettingsRecord()
    {
    }

    public ThreadingSettingsRecord(RecordReader reader)
        : base(reader)
    {
    }

    public override void InitializeDefaults()
    {
        SetAnnotations(new FieldDescriptor[6]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), new NotifyEventHandler(AccessFrtHeader), new ComputeDelegate(AccessFrtHeader)),
            new FieldDescriptor("fMTREnabled", "fMTREnabled", 3, typeof(UInt32Field), new NotifyEventHandler(AccessMtrEnabled), new ComputeDelegate(AccessMtrEnabled)),
            new FieldDescriptor("fUserSetThreadCount", "fUserSetThreadCount", 4, typeof(UInt32Field), new NotifyEventHandler(AccessUserSetThreadCount), new ComputeDelegate(AccessUserSetThreadCount)),
            new FieldDescriptor("cUserThreadCount", "cUserThreadCount", 5, typeof(Int32Value), new NotifyEventHandler(AccessUserThreadCount), new ComputeDelegate(AccessUserThreadCount))
        });
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // The header is read straight after the type and size. The three value fields follow it in
        // a fixed order.
        FrtHeader = new FrtHeader2(reader);
        MtrEnabled = new UInt32Field(reader);
        UserSetThreadCount = new UInt32Field(reader);
        // The last field is read as a signed 32-bit value, unlike the two unsigned fields before
        // it.
        UserThreadCount = new Int32Value(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        // FrtHeader.Render is called on the field itself, so a null header throws
        // NullReferenceException before any later field is written.
        FrtHeader.Render(writer);
        writer.Write(MtrEnabled);
        writer.Write(UserSetThreadCount);
        writer.Write(UserThreadCount);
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
    /// Setters cast to the field's exact type, so an object of another type throws
    /// InvalidCastException.
    /// </summary>
    private void AccessFrtHeader(object value)
    {
        FrtHeader = (FrtHeader2)value;
    }

    private object AccessFrtHeader()
    {
        return FrtHeader;
    }

    private void AccessMtrEnabled(object value)
    {
        MtrEnabled = (UInt32Field)value;
    }

    private object AccessMtrEnabled()
    {
        return MtrEnabled;
    }

    private void AccessUserSetThreadCount(object value)
    {
        UserSetThreadCount = (UInt32Field)value;
    }

    private object AccessUserSetThreadCount()
    {
        return UserSetThreadCount;
    }

    private void AccessUserThreadCount(object value)
    {
        UserThreadCount = (Int32Value)value;
    }

    private object AccessUserThreadCount()
    {
        return UserThreadCount;
    }
}
