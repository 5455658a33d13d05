/// <summary>
/// Holds a text record: the base type and size header, a reserved BitField, and a length-prefixed
/// string. ReadBody reads these four in stream order. Render records its offset and then writes
/// them in that same order, with the string writing itself through its own Render call.
/// InitializeDefaults maps slots 0 to 3 to setter and getter delegates, with slot numbers equal to
/// the members' FieldId values.
/// </summary>
internal class TextRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField Reserved;

    [FieldId(3UL)]
    public LengthPrefixedString Text;

    public TextRecord() { }
    public TextRecord(RecordReader reader) : base(reader) { }

    public override void InitializeDefaults()
    {
        FieldDescriptor[] fields = new FieldDescriptor[4];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField),
            new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField),
            new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
        fields[2] = new FieldDescriptor("reserved", "reserved", 2, typeof(BitField),
            new NotifyEventHandler(SetReserved), new ComputeDelegate(GetReserved));
        fields[3] = new FieldDescriptor("stText", "stText", 3, typeof(LengthPrefixedString),
            new NotifyEventHandler(SetText), new ComputeDelegate(GetText));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // The reserved field is read and kept so that Render can write it back. Skipping it would
        // make the string read start at the wrong position.
        Reserved = new BitField(reader);
        Text = new LengthPrefixedString(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(Reserved);
        // The string is written last, matching its position in ReadBody.
        Text.Render(writer);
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

    private void SetReserved(object value)
    {
        Reserved = (BitField)value;
    }

    private object GetReserved()
    {
        return Reserved;
    }

    private void SetText(object value)
    {
        Text = (LengthPrefixedString)value;
    }

    private object GetText()
    {
        return Text;
    }
}
