/// <summary>
/// Describes a record of three BitField values (RecordType, RecordSize, VCenter): ReadBody fills
/// them from a reader, and Render writes them back in that same order. InitializeDefaults registers
/// a get/set delegate pair per field, so they can be reached by name or index.
/// </summary>
internal class RecordDescriptor : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField VCenter;
    public RecordDescriptor() {
    }
    public RecordDescriptor(RecordReader reader) : base(reader) {
    }
    public override void InitializeDefaults() {
        // Indices 0–2 follow the read and write order, and the vcenter index matches VCenter's
        // FieldId of 2.
        FieldDescriptor[] fields = new FieldDescriptor[3];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new System.Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordTypeValue), new ComputeDelegate(this.GetRecordTypeValue));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new System.Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSizeValue), new ComputeDelegate(this.GetRecordSizeValue));
        fields[2] = new FieldDescriptor("vcenter", "vcenter", new System.Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetVCenterValue), new ComputeDelegate(this.GetVCenterValue));
        SetAnnotations(fields);
    }
    public override void ReadBody(RecordReader reader) {
        // This order must match Render, or the fields would not line up when a rendered record is
        // read back.
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        VCenter = new BitField(reader);
    }
    public override void Render(RecordStreamWriter writer) {
        // Taken before any field is written, so it records where this record starts.
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(VCenter);
    }
    private void SetRecordTypeValue(object value) {
        RecordType = (BitField)value;
    }
    private object GetRecordTypeValue() {
        return RecordType;
    }
    private void SetRecordSizeValue(object value) {
        RecordSize = (BitField)value;
    }
    private object GetRecordSizeValue() {
        return RecordSize;
    }
    /// <summary>
    /// A non-BitField value makes the cast throw InvalidCastException, while null is stored as is.
    /// </summary>
    private void SetVCenterValue(object value) {
        VCenter = (BitField)value;
    }
    private object GetVCenterValue() {
        return VCenter;
    }
}
