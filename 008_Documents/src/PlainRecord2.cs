/*
 * Carries only a record header, a type and a size, read from a RecordReader and written to a
 * RecordStreamWriter in that order, with DescribeFields exposing the two values at indices 0 and 1
 * through setter and getter delegates.
 */
#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 414
internal class PlainRecord2: BiffRecordSpecification
{
    public PlainRecord2() {}
    public PlainRecord2(RecordReader stream): base(stream) {}
    public override void DescribeFields()
    {
        FieldDescriptor[] fields=new FieldDescriptor[2];
        fields[0]=new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)SetRecordType, (ComputeDelegate)GetRecordType);
        fields[1]=new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)SetRecordSize, (ComputeDelegate)GetRecordSize);
        SetAnnotations(fields);
    }
    public override void ReadFields(RecordReader stream)
    {
        RecordType=new BitField(stream);
        RecordSize=new BitField(stream);
    }
    /// <summary>
    /// Writes type then size, the order ReadFields reads them; no body follows.
    /// </summary>
    public override void WriteFields(RecordStreamWriter stream)
    {
        stream.Write(RecordType);
        stream.Write(RecordSize);
    }
    /// <summary>
    /// Setters cast the boxed value to BitField, so another type throws InvalidCastException.
    /// </summary>
    private void SetRecordType(object value)
    {
        RecordType=(BitField)value;
    }
    private object GetRecordType()
    {
        return RecordType;
    }
    private void SetRecordSize(object value)
    {
        RecordSize=(BitField)value;
    }
    private object GetRecordSize()
    {
        return RecordSize;
    }
}
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 1591
