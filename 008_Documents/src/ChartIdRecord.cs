/// <summary>
/// Reads and writes a record holding only the type and size header and one BitField identifier, in
/// that order in both ReadBody and Render. InitializeDefaults binds indices 0 to 2 to setter and
/// getter delegates.
/// </summary>
internal class ChartIdRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField Id;

    public ChartIdRecord() { }
    public ChartIdRecord(RecordReader reader) : base(reader) { }
    
    public override void InitializeDefaults() {
        // Three descriptors, with the id at index 2 to match its FieldId.
        FieldDescriptor[] fields = new FieldDescriptor[3] {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("id", "id", 2, typeof(BitField), new NotifyEventHandler(this.SetId), new ComputeDelegate(this.GetId))
        };
        base.SetAnnotations(fields);
    }

    /// <summary>
    /// ReadBody and Render must keep the same three-field order, because each read consumes bytes
    /// from the stream in sequence.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.Id = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        // The offset is taken before anything is written, so it points at the record start.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.Id);
    }
    private void SetRecordType(object value) => this.RecordType = (BitField)value;
    private object GetRecordType() => (object)this.RecordType;
    private void SetRecordSize(object value) => this.RecordSize = (BitField)value;
    private object GetRecordSize() => (object)this.RecordSize;
    private void SetId(object value) => this.Id = (BitField)value;
    private object GetId() => (object)this.Id;
}
