/*
 * Maps one PivotTable view record between a RecordReader and a RecordStreamWriter. The record
 * holds a header type and size, a FeatureEntry reference, row, column and count values, and a
 * nested PivotAxisFlags block. It also holds a flags word covering bits 0 to 15, split into eleven
 * BitFlag fields, and two optional names whose presence depends on the length fields read just
 * before them. DescribeFields exposes all 33 values by index through setter and getter delegates,
 * ReadFields consumes them in that order and WriteFields emits them in the same order, so all
 * three sequences must change together. The flags word exists only briefly: ReadFields splits it
 * and WriteFields rebuilds it from the separate flags.
 */
using System;

#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 414
internal class PivotViewRecord: BiffRecordSpecification
{
    /// <summary>
    /// Read by FeatureEntry's stream constructor and written by its Render right after the header;
    /// unlike the names it has no null check, so it must be set before WriteFields runs.
    /// </summary>
    [FieldId(2UL)]
    public FeatureEntry Reference;
    /// <summary>
    /// Index of the first row of the area reserved on the sheet for the PivotTable view. It includes the row area but not the page area.
    /// <br/>If the PivotTable view does not contain rows, this value is set to be the same as the first row of the PivotTable view.
    /// </summary>
    [FieldId(3UL)]
    public RowIndex FirstHeadRow;
    /// <summary>
    /// Index of the first row of the data area.
    /// </summary>
    [FieldId(4UL)]
    public RowIndex FirstDataRow;
    /// <summary>
    /// Index of the first column of the data area.
    /// </summary>
    [FieldId(5UL)]
    public ColumnIndex FirstDataColumn;
    /// <summary>
    /// 1-based index to the PivotCache record that specifies the data source of the PivotTable view.
    /// </summary>
    [FieldId(6UL)]
    public ShortValue CacheIndex;
    /// <summary>
    /// MUST be ignored.
    /// </summary>
    [FieldId(7UL)]
    public ShortValue Reserved;
    /// <summary>
    /// Nested record whose four single-bit flags and 12 reserved bits share one bit field; its
    /// stream constructor reads them and its Render writes them back, so this field must be
    /// non-null when writing.
    /// </summary>
    [FieldId(8UL)]
    public PivotAxisFlags AxisData;
    /// <summary>
    /// Read and written as a single ShortValue straight after AxisData.
    /// </summary>
    [FieldId(9UL)]
    public ShortValue PositionData;
    /// <summary>
    /// Written back as stored; nothing here recomputes it from the row, column, page and data
    /// counts that follow.
    /// </summary>
    [FieldId(10UL)]
    public ShortValue DimensionCount;
    /// <summary>
    /// Number of fields in the row area of the PivotTable view.
    /// </summary>
    [FieldId(11UL)]
    public BitField RowDimensionCount;
    /// <summary>
    /// Number of fields in the column area of the PivotTable view.
    /// </summary>
    [FieldId(12UL)]
    public BitField ColumnDimensionCount;
    /// <summary>
    /// Number of fields in the page area of the PivotTable view.
    /// </summary>
    [FieldId(13UL)]
    public BitField PageDimensionCount;
    /// <summary>
    /// Number of PivotTable data fields in the PivotTable view.
    /// </summary>
    [FieldId(14UL)]
    public ShortValue DataDimensionCount;
    /// <summary>
    /// Read and written as a whole BitField, just before the packed flags word.
    /// </summary>
    [FieldId(15UL)]
    public BitField RowCount;
    [FieldId(16UL)]
    public BitField ColumnCount;
    /// <summary>
    /// 1-bit Boolean. Specifies whether row grand totals are displayed.
    /// </summary>
    [FieldId(17UL), FieldPosition(1u), FieldOrder(2u)]
    public BitFlag RowGrandTotals;
    /// <summary>
    /// 1-bit Boolean. Specifies whether column grand totals are displayed.
    /// </summary>
    [FieldId(18UL), FieldPosition(1u)]
    public BitFlag ColumnGrandTotals;
    /// <summary>
    /// Bit 2 of the packed flags word; whatever value was read is written back unchanged.
    /// </summary>
    [FieldId(19UL), FieldPosition(1u)]
    public BitFlag Unused1;
    /// <summary>
    /// Bit 3 of the packed flags word.
    /// </summary>
    [FieldId(20UL), FieldPosition(1u)]
    public BitFlag AutoFormat;
    /// <summary>
    /// 1-bit Boolean. Specifies whether number format information has been modified from its default state.
    /// </summary>
    [FieldId(21UL), FieldPosition(1u)]
    public BitFlag NumberFormatFlag;
    /// <summary>
    /// 1-bit Boolean. Specifies whether font information has been modified from its default state.
    /// </summary>
    [FieldId(22UL), FieldPosition(1u)]
    public BitFlag FontFlag;
    /// <summary>
    /// 1-bit Boolean. Specifies whether alignment information has been modified from its default state.
    /// </summary>
    [FieldId(23UL), FieldPosition(1u)]
    public BitFlag AlignmentFlag;
    /// <summary>
    /// 1-bit Boolean. Specifies whether border formatting information has been modified from its default state.
    /// </summary>
    [FieldId(24UL), FieldPosition(1u)]
    public BitFlag BorderFlag;
    /// <summary>
    /// 1-bit Boolean. Specifies whether pattern formatting information has been modified from its default state.
    /// </summary>
    [FieldId(25UL), FieldPosition(1u)]
    public BitFlag PatternFlag;
    /// <summary>
    /// 1-bit Boolean. Specifies whether protection formatting information has been modified from its default state.
    /// </summary>
    [FieldId(26UL), FieldPosition(1u)]
    public BitFlag ProtectionFlag;
    /// <summary>
    /// MUST be zero when sent, and MUST be ignored on receipt.
    /// </summary>
    [FieldId(27UL), FieldPosition(6u)]
    public BitFlag Unused2;
    /// <summary>
    /// Index to the PivotTable AutoFormat table.
    /// </summary>
    [FieldId(28UL)]
    public BitField AutoFormatTable;
    /// <summary>
    /// Number of characters in the PivotTable view name.
    /// </summary>
    [FieldId(29UL)]
    public BitField TableNameLength;
    /// <summary>
    /// Number of characters in the truncated data field name.
    /// </summary>
    [FieldId(30UL)]
    public BitField DataNameLength;
    /// <summary>
    /// PivotTable view name.
    /// </summary>
    [FieldId(31UL)]
    public FixedString TableName;
    /// <summary>
    /// Truncated data field name.
    /// </summary>
    [FieldId(32UL)]
    public FixedString DataName;

    public PivotViewRecord() {}
    public PivotViewRecord(RecordReader stream): base(stream) {}
    /// <summary>
    /// Builds 33 descriptors, one per value in wire order: indices 0 and 1 are the header, and
    /// indices 2 to 32 equal the FieldId values on the declared fields. Inserting a field means
    /// renumbering the descriptors, the FieldIds, ReadFields and WriteFields together.
    /// </summary>
    public override void DescribeFields()
    {
        FieldDescriptor[] fields=new FieldDescriptor[33];
        fields[0]=new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), (NotifyEventHandler)SetRecordType, (ComputeDelegate)GetRecordType);
        fields[1]=new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), (NotifyEventHandler)SetRecordSize, (ComputeDelegate)GetRecordSize);
        fields[2]=new FieldDescriptor("ref", "ref", 2, typeof(FeatureEntry), (NotifyEventHandler)SetReference, (ComputeDelegate)GetReference);
        fields[3]=new FieldDescriptor("rwFirstHead", "rwFirstHead", 3, typeof(RowIndex), (NotifyEventHandler)SetFirstHeadRow, (ComputeDelegate)GetFirstHeadRow);
        fields[4]=new FieldDescriptor("rwFirstData", "rwFirstData", 4, typeof(RowIndex), (NotifyEventHandler)SetFirstDataRow, (ComputeDelegate)GetFirstDataRow);
        fields[5]=new FieldDescriptor("colFirstData", "colFirstData", 5, typeof(ColumnIndex), (NotifyEventHandler)SetFirstDataColumn, (ComputeDelegate)GetFirstDataColumn);
        fields[6]=new FieldDescriptor("iCache", "iCache", 6, typeof(ShortValue), (NotifyEventHandler)SetCacheIndex, (ComputeDelegate)GetCacheIndex);
        fields[7]=new FieldDescriptor("reserved", "reserved", 7, typeof(ShortValue), (NotifyEventHandler)SetReserved, (ComputeDelegate)GetReserved);
        fields[8]=new FieldDescriptor("sxaxis4Data", "sxaxis4Data", 8, typeof(PivotAxisFlags), (NotifyEventHandler)SetAxisData, (ComputeDelegate)GetAxisData);
        fields[9]=new FieldDescriptor("ipos4Data", "ipos4Data", 9, typeof(ShortValue), (NotifyEventHandler)SetPositionData, (ComputeDelegate)GetPositionData);
        fields[10]=new FieldDescriptor("cDim", "cDim", 10, typeof(ShortValue), (NotifyEventHandler)SetDimensionCount, (ComputeDelegate)GetDimensionCount);
        fields[11]=new FieldDescriptor("cDimRw", "cDimRw", 11, typeof(BitField), (NotifyEventHandler)SetRowDimensionCount, (ComputeDelegate)GetRowDimensionCount);
        fields[12]=new FieldDescriptor("cDimCol", "cDimCol", 12, typeof(BitField), (NotifyEventHandler)SetColumnDimensionCount, (ComputeDelegate)GetColumnDimensionCount);
        fields[13]=new FieldDescriptor("cDimPg", "cDimPg", 13, typeof(BitField), (NotifyEventHandler)SetPageDimensionCount, (ComputeDelegate)GetPageDimensionCount);
        fields[14]=new FieldDescriptor("cDimData", "cDimData", 14, typeof(ShortValue), (NotifyEventHandler)SetDataDimensionCount, (ComputeDelegate)GetDataDimensionCount);
        fields[15]=new FieldDescriptor("cRw", "cRw", 15, typeof(BitField), (NotifyEventHandler)SetRowCount, (ComputeDelegate)GetRowCount);
        fields[16]=new FieldDescriptor("cCol", "cCol", 16, typeof(BitField), (NotifyEventHandler)SetColumnCount, (ComputeDelegate)GetColumnCount);
        // Descriptors 17 to 27 cover the bits of the flags word and are the only ones given an
        // Index4 argument; this first one alone also carries ErrorCode.Normal.
        fields[17]=new FieldDescriptor("fRwGrand", "fRwGrand", 17, typeof(BitFlag), Index4.Standard, ErrorCode.Normal, (NotifyEventHandler)SetRowGrandTotals, (ComputeDelegate)GetRowGrandTotals);
        fields[18]=new FieldDescriptor("fColGrand", "fColGrand", 18, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetColumnGrandTotals, (ComputeDelegate)GetColumnGrandTotals);
        fields[19]=new FieldDescriptor("unused1", "unused1", 19, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetUnused1, (ComputeDelegate)GetUnused1);
        fields[20]=new FieldDescriptor("fAutoFormat", "fAutoFormat", 20, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetAutoFormat, (ComputeDelegate)GetAutoFormat);
        fields[21]=new FieldDescriptor("fAtrNum", "fAtrNum", 21, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetNumberFormatFlag, (ComputeDelegate)GetNumberFormatFlag);
        fields[22]=new FieldDescriptor("fAtrFnt", "fAtrFnt", 22, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetFontFlag, (ComputeDelegate)GetFontFlag);
        fields[23]=new FieldDescriptor("fAtrAlc", "fAtrAlc", 23, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetAlignmentFlag, (ComputeDelegate)GetAlignmentFlag);
        fields[24]=new FieldDescriptor("fAtrBdr", "fAtrBdr", 24, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetBorderFlag, (ComputeDelegate)GetBorderFlag);
        fields[25]=new FieldDescriptor("fAtrPat", "fAtrPat", 25, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetPatternFlag, (ComputeDelegate)GetPatternFlag);
        fields[26]=new FieldDescriptor("fAtrProc", "fAtrProc", 26, typeof(BitFlag), Index4.Standard, (NotifyEventHandler)SetProtectionFlag, (ComputeDelegate)GetProtectionFlag);
        // The six-bit unused2 value is the only descriptor given Index4.Hidden instead of
        // Index4.Standard.
        fields[27]=new FieldDescriptor("unused2", "unused2", 27, typeof(BitFlag), Index4.Hidden, (NotifyEventHandler)SetUnused2, (ComputeDelegate)GetUnused2);
        fields[28]=new FieldDescriptor("itblAutoFmt", "itblAutoFmt", 28, typeof(BitField), (NotifyEventHandler)SetAutoFormatTable, (ComputeDelegate)GetAutoFormatTable);
        fields[29]=new FieldDescriptor("cchTableName", "cchTableName", 29, typeof(BitField), (NotifyEventHandler)SetTableNameLength, (ComputeDelegate)GetTableNameLength);
        fields[30]=new FieldDescriptor("cchDataName", "cchDataName", 30, typeof(BitField), (NotifyEventHandler)SetDataNameLength, (ComputeDelegate)GetDataNameLength);
        fields[31]=new FieldDescriptor("stTable", "stTable", 31, typeof(FixedString), (NotifyEventHandler)SetTableName, (ComputeDelegate)GetTableName);
        fields[32]=new FieldDescriptor("stData", "stData", 32, typeof(FixedString), (NotifyEventHandler)SetDataName, (ComputeDelegate)GetDataName);
        SetAnnotations(fields);
    }
    public override void ReadFields(RecordReader stream)
    {
        RecordType=new BitField(stream);
        RecordSize=new BitField(stream);
        Reference=new FeatureEntry(stream);
        FirstHeadRow=new RowIndex(stream);
        FirstDataRow=new RowIndex(stream);
        FirstDataColumn=new ColumnIndex(stream);
        // Stored as read; the 1-based rule in its summary is not enforced here, so a zero passes
        // through.
        CacheIndex=new ShortValue(stream);
        Reserved=new ShortValue(stream);
        // PivotAxisFlags builds itself from the reader at this point, between Reserved and
        // PositionData.
        AxisData=new PivotAxisFlags(stream);
        PositionData=new ShortValue(stream);
        DimensionCount=new ShortValue(stream);
        RowDimensionCount=new BitField(stream);
        ColumnDimensionCount=new BitField(stream);
        PageDimensionCount=new BitField(stream);
        DataDimensionCount=new ShortValue(stream);
        RowCount=new BitField(stream);
        ColumnCount=new BitField(stream);
        // One bit field holds the eleven flags: bits 0 to 9 each give one flag and bits 10 to 15
        // give Unused2. For example, a word with only bits 0 and 5 set yields RowGrandTotals and
        // FontFlag set and all other flags clear.
        BitField bit;
        bit=new BitField(stream);
        byte rowGrand;
        bit.GetBits(out rowGrand, 0, 1);
        RowGrandTotals=new BitFlag(rowGrand);
        byte columnGrand;
        bit.GetBits(out columnGrand, 1, 1);
        ColumnGrandTotals=new BitFlag(columnGrand);
        byte unused1;
        bit.GetBits(out unused1, 2, 1);
        Unused1=new BitFlag(unused1);
        byte autoFormat;
        bit.GetBits(out autoFormat, 3, 1);
        AutoFormat=new BitFlag(autoFormat);
        byte numberFormat;
        bit.GetBits(out numberFormat, 4, 1);
        NumberFormatFlag=new BitFlag(numberFormat);
        byte font;
        bit.GetBits(out font, 5, 1);
        FontFlag=new BitFlag(font);
        byte alignment;
        bit.GetBits(out alignment, 6, 1);
        AlignmentFlag=new BitFlag(alignment);
        byte border;
        bit.GetBits(out border, 7, 1);
        BorderFlag=new BitFlag(border);
        byte pattern;
        bit.GetBits(out pattern, 8, 1);
        PatternFlag=new BitFlag(pattern);
        byte protection;
        bit.GetBits(out protection, 9, 1);
        ProtectionFlag=new BitFlag(protection);
        byte unused2;
        // Unused2 takes six bits starting at bit 10, so together with the ten single bits the word
        // is fully covered.
        bit.GetBits(out unused2, 10, 6);
        Unused2=new BitFlag(unused2);
        AutoFormatTable=new BitField(stream);
        TableNameLength=new BitField(stream);
        DataNameLength=new BitField(stream);
        // Both length fields are read before either name, because each name's character count
        // comes from its length field.
        ushort? tableNameLength;
        tableNameLength=TableNameLength.Value();
        int? tableNameCount;
        tableNameCount=tableNameLength;
        // Lifted comparison: a null or zero length tests false, so TableName is not read and keeps
        // whatever it held, null on a fresh record. A true test also means Value() holds a value,
        // so the .Value below cannot throw.
        if(tableNameCount>0)
        {
            // Passes the stored character count, widened to ulong, as the length of the string to
            // read.
            TableName=new FixedString(stream, (ulong)TableNameLength.Value().Value);
        }
        ushort? dataNameLength = DataNameLength.Value();
        // Same rule as the table name: a zero or null DataNameLength leaves DataName unread.
        if(dataNameLength > 0)
        {
            DataName = new FixedString(stream, (ulong)DataNameLength.Value().Value);
        }
    }
    /// <summary>
    /// Writes in the order ReadFields reads; Reference and AxisData have Render called on them
    /// directly, so they must be non-null, and only the two names are guarded.
    /// </summary>
    public override void WriteFields(RecordStreamWriter stream)
    {
        stream.Write(RecordType);
        stream.Write(RecordSize);
        // Reference and AxisData render themselves into the writer rather than going through
        // stream.Write.
        Reference.Render(stream);
        // Row and column indices go out through their BitField conversion.
        stream.Write((BitField)FirstHeadRow);
        stream.Write((BitField)FirstDataRow);
        stream.Write((BitField)FirstDataColumn);
        stream.Write(CacheIndex);
        stream.Write(Reserved);
        AxisData.Render(stream);
        stream.Write(PositionData);
        stream.Write(DimensionCount);
        stream.Write(RowDimensionCount);
        stream.Write(ColumnDimensionCount);
        stream.Write(PageDimensionCount);
        stream.Write(DataDimensionCount);
        stream.Write(RowCount);
        stream.Write(ColumnCount);
        // Rebuilds the flags word from zero with the same bit positions and widths ReadFields
        // used, so a flag moved in one method must move in the other. With RowGrandTotals and
        // FontFlag set and all others clear, only bits 0 and 5 end up set.
        BitField flags;
        flags=new BitField(0);
        flags.SetBits(RowGrandTotals.Value().Value, 0, 1);
        flags.SetBits(ColumnGrandTotals.Value().Value, 1, 1);
        flags.SetBits(Unused1.Value().Value, 2, 1);
        flags.SetBits(AutoFormat.Value().Value, 3, 1);
        flags.SetBits(NumberFormatFlag.Value().Value, 4, 1);
        flags.SetBits(FontFlag.Value().Value, 5, 1);
        flags.SetBits(AlignmentFlag.Value().Value, 6, 1);
        flags.SetBits(BorderFlag.Value().Value, 7, 1);
        flags.SetBits(PatternFlag.Value().Value, 8, 1);
        flags.SetBits(ProtectionFlag.Value().Value, 9, 1);
        // Unused2 fills bits 10 to 15.
        flags.SetBits(Unused2.Value().Value, 10, 6);
        // The rebuilt word goes in the single slot ReadFields read it from, after ColumnCount and
        // before AutoFormatTable.
        stream.Write(flags);
        stream.Write(AutoFormatTable);
        // Both lengths are written from their stored values, not recomputed from TableName or
        // DataName. After changing a name, its length field must be updated, or ReadFields will
        // read the wrong number of characters.
        stream.Write(TableNameLength);
        stream.Write(DataNameLength);
        // A null name writes nothing, which matches ReadFields only when its length field is zero.
        if(TableName!=null)
        {
            TableName.Render(stream);
        }
        if(DataName!=null)
        {
            DataName.Render(stream);
        }
    }
    /// <summary>
    /// Each setter casts the boxed value to the field's declared type, so a value of any other type
    /// throws InvalidCastException; each getter returns the field as stored, which may be null.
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
    private void SetReference(object value)
    {
        Reference=(FeatureEntry)value;
    }
    private object GetReference()
    {
        return Reference;
    }
    private void SetFirstHeadRow(object value)
    {
        FirstHeadRow=(RowIndex)value;
    }
    private object GetFirstHeadRow()
    {
        return FirstHeadRow;
    }
    private void SetFirstDataRow(object value)
    {
        FirstDataRow=(RowIndex)value;
    }
    private object GetFirstDataRow()
    {
        return FirstDataRow;
    }
    private void SetFirstDataColumn(object value)
    {
        FirstDataColumn=(ColumnIndex)value;
    }
    private object GetFirstDataColumn()
    {
        return FirstDataColumn;
    }
    private void SetCacheIndex(object value)
    {
        CacheIndex=(ShortValue)value;
    }
    private object GetCacheIndex()
    {
        return CacheIndex;
    }
    private void SetReserved(object value)
    {
        Reserved=(ShortValue)value;
    }
    private object GetReserved()
    {
        return Reserved;
    }
    private void SetAxisData(object value)
    {
        AxisData=(PivotAxisFlags)value;
    }
    private object GetAxisData()
    {
        return AxisData;
    }
    private void SetPositionData(object value)
    {
        PositionData=(ShortValue)value;
    }
    private object GetPositionData()
    {
        return PositionData;
    }
    private void SetDimensionCount(object value)
    {
        DimensionCount=(ShortValue)value;
    }
    private object GetDimensionCount()
    {
        return DimensionCount;
    }
    private void SetRowDimensionCount(object value)
    {
        RowDimensionCount=(BitField)value;
    }
    private object GetRowDimensionCount()
    {
        return RowDimensionCount;
    }
    private void SetColumnDimensionCount(object value)
    {
        ColumnDimensionCount=(BitField)value;
    }
    private object GetColumnDimensionCount()
    {
        return ColumnDimensionCount;
    }
    private void SetPageDimensionCount(object value)
    {
        PageDimensionCount=(BitField)value;
    }
    private object GetPageDimensionCount()
    {
        return PageDimensionCount;
    }
    private void SetDataDimensionCount(object value)
    {
        DataDimensionCount=(ShortValue)value;
    }
    private object GetDataDimensionCount()
    {
        return DataDimensionCount;
    }
    private void SetRowCount(object value)
    {
        RowCount=(BitField)value;
    }
    private object GetRowCount()
    {
        return RowCount;
    }
    private void SetColumnCount(object value)
    {
        ColumnCount=(BitField)value;
    }
    private object GetColumnCount()
    {
        return ColumnCount;
    }
    /// <summary>
    /// The BitFlag setters replace single flags only; the packed word they belong to is assembled
    /// again on each WriteFields call.
    /// </summary>
    private void SetRowGrandTotals(object value)
    {
        RowGrandTotals=(BitFlag)value;
    }
    private object GetRowGrandTotals()
    {
        return RowGrandTotals;
    }
    private void SetColumnGrandTotals(object value)
    {
        ColumnGrandTotals=(BitFlag)value;
    }
    private object GetColumnGrandTotals()
    {
        return ColumnGrandTotals;
    }
    private void SetUnused1(object value)
    {
        Unused1=(BitFlag)value;
    }
    private object GetUnused1()
    {
        return Unused1;
    }
    private void SetAutoFormat(object value)
    {
        AutoFormat=(BitFlag)value;
    }
    private object GetAutoFormat()
    {
        return AutoFormat;
    }
    private void SetNumberFormatFlag(object value)
    {
        NumberFormatFlag=(BitFlag)value;
    }
    private object GetNumberFormatFlag()
    {
        return NumberFormatFlag;
    }
    private void SetFontFlag(object value)
    {
        FontFlag=(BitFlag)value;
    }
    private object GetFontFlag()
    {
        return FontFlag;
    }
    private void SetAlignmentFlag(object value)
    {
        AlignmentFlag=(BitFlag)value;
    }
    private object GetAlignmentFlag()
    {
        return AlignmentFlag;
    }
    private void SetBorderFlag(object value)
    {
        BorderFlag=(BitFlag)value;
    }
    private object GetBorderFlag()
    {
        return BorderFlag;
    }
    private void SetPatternFlag(object value)
    {
        PatternFlag=(BitFlag)value;
    }
    private object GetPatternFlag()
    {
        return PatternFlag;
    }
    private void SetProtectionFlag(object value)
    {
        ProtectionFlag=(BitFlag)value;
    }
    private object GetProtectionFlag()
    {
        return ProtectionFlag;
    }
    private void SetUnused2(object value)
    {
        Unused2=(BitFlag)value;
    }
    private object GetUnused2()
    {
        return Unused2;
    }
    private void SetAutoFormatTable(object value)
    {
        AutoFormatTable=(BitField)value;
    }
    private object GetAutoFormatTable()
    {
        return AutoFormatTable;
    }
    private void SetTableNameLength(object value)
    {
        TableNameLength=(BitField)value;
    }
    private object GetTableNameLength()
    {
        return TableNameLength;
    }
    private void SetDataNameLength(object value)
    {
        DataNameLength=(BitField)value;
    }
    private object GetDataNameLength()
    {
        return DataNameLength;
    }
    /// <summary>
    /// Replacing TableName does not touch TableNameLength; the caller must keep the two in step.
    /// </summary>
    private void SetTableName(object value)
    {
        TableName=(FixedString)value;
    }
    private object GetTableName()
    {
        return TableName;
    }
    /// <summary>
    /// Likewise DataName and DataNameLength are set independently.
    /// </summary>
    private void SetDataName(object value)
    {
        DataName=(FixedString)value;
    }
    private object GetDataName()
    {
        return DataName;
    }
}
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 1591
