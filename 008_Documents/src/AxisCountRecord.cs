/// <summary>
/// Holds the number of axes that follow.
/// </summary>
internal class AxisCountRecord : BiffRecordSpecification
{
    /// <summary>
    /// Number of axes to follow.
    /// </summary>
    [FieldId(2UL)]
    public BitField AxisCount;
    /// <summary>
    /// Leaves every field null, so the fields must be filled through ReadBody or the descriptor
    /// setters before Render is called.
    /// </summary>
    public AxisCountRecord()
    {
    }
    public AxisCountRecord(RecordReader reader) : base(reader)
    {
    }
    /// <inheritdoc />
    public override void ReadBody(RecordReader reader)
    {
        // The offset taken here and the reader position taken after the last field are subtracted
        // below to give the record's size in the stream.
        base.SetOffset(reader.i());
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // The field order here must match Render, which writes RecordType, RecordSize and then
        // AxisCount.
        AxisCount = new BitField(reader);
        base.SetSize(reader.i() - GetOffset());
    }
    /// <inheritdoc />
    public override void Render(RecordStreamWriter writer)
    {
        // The offset is recorded before the first write, so it points at the start of RecordType.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(AxisCount);
    }
    /// <summary> 
    /// Create the generic property descriptor.
    /// </summary>
    public override void InitializeDefaults()
    {
        // Each descriptor's index matches its field's FieldId (0 to 2) and pairs a setter with a
        // getter, so fields can be read and replaced by index.
        FieldDescriptor[] array = new FieldDescriptor[3];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType));
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize));
        array[2] = new FieldDescriptor("cAxes", "cAxes", 2, typeof(BitField), new NotifyEventHandler(this.AccessAxisCount), new ComputeDelegate(this.AccessAxisCount));
        base.SetAnnotations(array);
    }
    /// <summary>
    /// sets the recordtype for serialization.
    /// </summary>
    private void AccessRecordType(object value) => RecordType = (BitField)value;
    private object AccessRecordType() => RecordType;
    /// <summary>
    /// sets the recordsize for serialization.
    /// </summary>
    private void AccessRecordSize(object value) => RecordSize = (BitField)value;
    private object AccessRecordSize() => RecordSize;
    private void AccessAxisCount(object value) => AxisCount = (BitField)value;
    private object AccessAxisCount() => AxisCount;
}
