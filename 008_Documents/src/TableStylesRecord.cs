/*
 * Reads and writes one record holding a header, an FrtHeader2 block, a style count and two
 * optional default style names stored as raw bytes. Each name is preceded on the wire by a
 * character count. ReadFields takes both counts first, then reads each name as twice its count in
 * bytes, skipping a name whose count is zero. WriteFields recomputes both counts from the byte
 * buffers before writing, so the names, not the count fields, decide what is written.
 */
#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 414
internal class TableStylesRecord: BiffRecordSpecification
{
    [FieldId(2UL)]
    public FrtHeader2 FrtHeader;
    [FieldId(3UL)]
    public UInt32Field Styles;
    /// <summary>
    /// Number of characters in the name of the default table style.
    /// </summary>
    [FieldId(4UL)]
    public BitField DefaultTableStyleLength;
    /// <summary>
    /// Number of characters in the name of the default PivotTable style.
    /// </summary>
    [FieldId(5UL)]
    public BitField DefaultPivotStyleLength;
    /// <summary>
    /// Raw name bytes at two bytes per character; null or empty means no name, and neither buffer
    /// has a FieldId or descriptor.
    /// </summary>
    public ByteArrayValue DefaultTableStyleName;
    public ByteArrayValue DefaultPivotStyleName;

    public TableStylesRecord() {}
    public TableStylesRecord(RecordReader stream): base(stream) {}
    /// <summary>
    /// Writes both counts before both names, matching ReadFields; both length fields must already
    /// exist, because their Value setter is called on them.
    /// </summary>
    public override void WriteFields(RecordStreamWriter stream)
    {
        stream.Write(RecordType);
        stream.Write(RecordSize);
        FrtHeader.Render(stream);
        stream.Write(Styles);
        if(DefaultTableStyleName!=null)
        {
            if(DefaultTableStyleName.GetLength() >0)
            {
                // Byte length halved: a 20-byte name gives a count of 10. An odd byte count rounds
                // down, and a count above 65535 wraps in the ushort cast unless arithmetic is
                // checked.
                DefaultTableStyleLength.Value((ushort)(DefaultTableStyleName.GetLength() / 2ul));
                stream.Write(DefaultTableStyleLength);
            }
            else
            {
                DefaultTableStyleLength.Value((ushort)0);
                stream.Write(DefaultTableStyleLength);
            }
        }
        else
        {
            // A null buffer and an empty buffer both write a count of zero.
            DefaultTableStyleLength.Value((ushort)0);
            stream.Write(DefaultTableStyleLength);
        }
        // The pivot style name follows the same rule, written as one combined test.
        if(DefaultPivotStyleName!=null&&DefaultPivotStyleName.GetLength()>0)
        {
            DefaultPivotStyleLength.Value((ushort)(DefaultPivotStyleName.GetLength()/2ul));
            stream.Write(DefaultPivotStyleLength);
        }
        else
        {
            DefaultPivotStyleLength.Value((ushort)0);
            stream.Write(DefaultPivotStyleLength);
        }
        // A name is rendered only under the same test that gave it a nonzero count, so counts and
        // bytes stay paired.
        if(DefaultTableStyleName!=null&&DefaultTableStyleName.GetLength()>0)
        {
            DefaultTableStyleName.Render(stream);
        }
        if(DefaultPivotStyleName!=null&&DefaultPivotStyleName.GetLength()>0)
        {
            DefaultPivotStyleName.Render(stream);
        }
    }
    public override void ReadFields(RecordReader stream)
    {
        RecordType=new BitField(stream);
        RecordSize=new BitField(stream);
        FrtHeader=new FrtHeader2(stream);
        Styles=new UInt32Field(stream);
        DefaultTableStyleLength=new BitField(stream);
        DefaultPivotStyleLength=new BitField(stream);
        ushort? tableStyleLength;
        tableStyleLength=DefaultTableStyleLength.Value();
        // A null or zero count skips the name and leaves the field as it was; a positive count
        // makes the .Value below safe.
        if(tableStyleLength>0)
        {
            // The count shifted left by one gives the byte length, so 10 characters read 20 bytes;
            // the shift happens in int, so even 65535 gives 131070 without overflow.
            DefaultTableStyleName=new ByteArrayValue(stream, (ulong)(DefaultTableStyleLength.Value().Value<<1));
        }
        ushort? pivotStyleLength;
        pivotStyleLength = DefaultPivotStyleLength.Value();
        if(pivotStyleLength > 0)
        {
            DefaultPivotStyleName = new ByteArrayValue(stream, (ulong)(DefaultPivotStyleLength.Value().Value<<1));
        }
    }
    /// <summary>
    /// Only the six fixed values get descriptors; the two name buffers are reached only through
    /// their public fields.
    /// </summary>
    public override void DescribeFields()
    {
        FieldDescriptor[] fields=new FieldDescriptor[6];
        fields[0]=new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)SetRecordType, (ComputeDelegate)GetRecordType);
        fields[1]=new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)SetRecordSize, (ComputeDelegate)GetRecordSize);
        fields[2]=new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), (NotifyEventHandler)SetFrtHeader, (ComputeDelegate)GetFrtHeader);
        fields[3]=new FieldDescriptor("cts", "cts", 3, typeof(UInt32Field), (NotifyEventHandler)SetStyles, (ComputeDelegate)GetStyles);
        fields[4]=new FieldDescriptor("cchDefTableStyle", "cchDefTableStyle", 4, typeof(BitField), (NotifyEventHandler)SetDefaultTableStyleLength, (ComputeDelegate)GetDefaultTableStyleLength);
        fields[5]=new FieldDescriptor("cchDefPivotStyle", "cchDefPivotStyle", 5, typeof(BitField), (NotifyEventHandler)SetDefaultPivotStyleLength, (ComputeDelegate)GetDefaultPivotStyleLength);
        SetAnnotations(fields);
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
    private void SetFrtHeader(object value)
    {
        FrtHeader=(FrtHeader2)value;
    }
    private object GetFrtHeader()
    {
        return FrtHeader;
    }
    private void SetStyles(object value)
    {
        Styles=(UInt32Field)value;
    }
    private object GetStyles()
    {
        return Styles;
    }
    private void SetDefaultTableStyleLength(object value)
    {
        DefaultTableStyleLength=(BitField)value;
    }
    private object GetDefaultTableStyleLength()
    {
        return DefaultTableStyleLength;
    }
    private void SetDefaultPivotStyleLength(object value)
    {
        DefaultPivotStyleLength=(BitField)value;
    }
    private object GetDefaultPivotStyleLength()
    {
        return DefaultPivotStyleLength;
    }
}
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 1591
