/*
 * Moves one record between a RecordReader and a RecordStreamWriter: a header type and size, then a
 * row index and a column index. DescribeFields publishes the four values by name and index, each
 * with a setter and a getter delegate. ReadFields fills them in wire order and WriteFields emits
 * them in that same order. The descriptor indices, the read sequence and the write sequence must
 * therefore stay aligned.
 */
#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 414
internal class PivotPosition: BiffRecordSpecification
{
    [FieldId(2UL)]
    public RowIndex RowPosition;
    [FieldId(3UL)]
    public ColumnIndex ColumnPosition;

    public PivotPosition() {}
    public PivotPosition(RecordReader stream): base(stream) {}
    /// <summary>
    /// Indices 0 to 3 follow the read and write order, and indices 2 and 3 equal the FieldId values
    /// on RowPosition and ColumnPosition.
    /// </summary>
    public override void DescribeFields()
    {
        FieldDescriptor[] fields=new FieldDescriptor[4];
        fields[0]=new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)SetRecordType, (ComputeDelegate)GetRecordType);
        fields[1]=new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)SetRecordSize, (ComputeDelegate)GetRecordSize);
        fields[2]=new FieldDescriptor("rw", "rw", 2, typeof(RowIndex), (NotifyEventHandler)SetRowPosition, (ComputeDelegate)GetRowPosition);
        fields[3]=new FieldDescriptor("col", "col", 3, typeof(ColumnIndex), (NotifyEventHandler)SetColumnPosition, (ComputeDelegate)GetColumnPosition);
        SetAnnotations(fields);
    }
    /// <summary>
    /// Each value is built from the reader in turn, so swapping two lines changes which bytes every
    /// later field receives.
    /// </summary>
    public override void ReadFields(RecordReader stream)
    {
        RecordType=new BitField(stream);
        RecordSize=new BitField(stream);
        RowPosition=new RowIndex(stream);
        ColumnPosition=new ColumnIndex(stream);
    }
    /// <summary>
    /// Row and column go out through their BitField conversion, the same form the header values are
    /// written in.
    /// </summary>
    public override void WriteFields(RecordStreamWriter stream)
    {
        stream.Write(RecordType);
        stream.Write(RecordSize);
        stream.Write((BitField)RowPosition);
        stream.Write((BitField)ColumnPosition);
    }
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
    private void SetRowPosition(object value)
    {
        RowPosition=(RowIndex)value;
    }
    private object GetRowPosition()
    {
        return RowPosition;
    }
    private void SetColumnPosition(object value)
    {
        ColumnPosition=(ColumnIndex)value;
    }
    private object GetColumnPosition()
    {
        return ColumnPosition;
    }
}
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 1591
