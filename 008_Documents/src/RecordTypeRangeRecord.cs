/// <summary>
/// Holds the first and last record type of a range of records.
/// </summary>
internal class RecordTypeRangeRecord : AnnotatedRecord
{
    [FieldId(0UL)]
    public BitField FirstRecordType;
    [FieldId(1UL)]
    public BitField LastRecordType;
    /// <summary>
    /// Both fields start at zero, so this instance can be rendered without ReadBody having run,
    /// unlike one built from the reader constructor.
    /// </summary>
    public RecordTypeRangeRecord()
    {
        FirstRecordType = new BitField(0);
        LastRecordType = new BitField(0);
    }
    public RecordTypeRangeRecord(RecordReader reader) : base(reader)
    {
    }
    /// <summary>
    /// Create the generic property descriptor.
    /// </summary>
    public override void InitializeDefaults()
    {
        // Indices 0 and 1 match the FieldId values of the two fields.
        FieldDescriptor[] array = new FieldDescriptor[2];
        array[0] = new FieldDescriptor("rtFirst", "rtFirst", 0, typeof(BitField), new NotifyEventHandler(this.AccessFirstRecordType), new ComputeDelegate(this.AccessFirstRecordType));
        array[1] = new FieldDescriptor("rtLast", "rtLast", 1, typeof(BitField), new NotifyEventHandler(this.AccessLastRecordType), new ComputeDelegate(this.AccessLastRecordType));
        base.SetAnnotations(array);
    }
    /// <summary>
    /// Reads no RecordType or RecordSize header, only the two range fields, in the same order that
    /// Render writes them.
    /// </summary>
    public override void ReadBody(RecordReader reader)
    {
        FirstRecordType = new BitField(reader);
        LastRecordType = new BitField(reader);
    }
    public override void Render(RecordStreamWriter writer)
    {
        // The offset is recorded before the first write, so it points at the start of
        // FirstRecordType.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(FirstRecordType);
        writer.Write(LastRecordType);
    }
    private void AccessFirstRecordType(object value) => FirstRecordType = (BitField)value;
    private object AccessFirstRecordType() => FirstRecordType;
    private void AccessLastRecordType(object value) => LastRecordType = (BitField)value;
    private object AccessLastRecordType() => LastRecordType;
}
