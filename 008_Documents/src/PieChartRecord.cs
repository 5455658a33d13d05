/// <summary>
/// Represents the record that describes a bar of pie or pie of pie chart group.
/// </summary>
internal class PieChartRecord : BiffRecordSpecification
{
    /// <summary>
    /// Specifies whether the chart is a pie of pie or a bar of pie chart.
    /// </summary>
    [FieldId(2UL)]
    public BitFlag PieStyle;
    /// <summary>
    /// Specifies if splitting is automatic.
    /// </summary>
    [FieldId(3UL)]
    public BitFlag AutoSplit;
    /// <summary>
    /// Specifies how to divide this series between two sections of a combined bar of pie or pie of pie
    /// chart
    /// </summary>
    [FieldId(4UL)]
    public BitField SplitType;
    /// <summary>
    /// Position to use for the explicit section split.
    /// </summary>
    [FieldId(5UL)]
    public BitField SplitPosition;
    /// <summary>
    /// Percentage to use for the percentage split method
    /// </summary>
    [FieldId(6UL)]
    public BitField SplitPercent;
    /// <summary>
    /// Percentage to use for the size of the second pie of pie and bar of pie.
    /// </summary>
    [FieldId(7UL)]
    public BitField SecondPieSize;
    /// <summary>
    /// Percentage gap between the series
    /// </summary>
    [FieldId(8UL)]
    public BitField GapWidth;
    /// <summary>
    /// Specifies the value used to split data between the primary and secondary charts.
    /// </summary>
    [FieldId(9UL)]
    public DoubleValue SplitValue;
    /// <summary>
    /// Determines if the series has a shadow
    /// </summary>
    [FieldId(10UL), FieldOrder(2u), FieldPosition(1u)]
    public BitFlag HasShadow;
    /// <summary>
    /// Holds the 15 bits that share one 16-bit field with HasShadow; Render writes them back
    /// unchanged so the field round-trips.
    /// </summary>
    [FieldPosition(15u), FieldId(11UL)]
    public BitField Reserved;
    public PieChartRecord()
    {
    }
    public PieChartRecord(RecordReader reader) : base(reader)
    {
    }
    /// <summary> 
    /// Create the generic property descriptor.
    /// </summary>
    public override void InitializeDefaults()
    {
        // Descriptor indexes follow the FieldId values, so slots 0 and 1 are the header and the
        // rest keep the order of the fields in the record.
        FieldDescriptor[] array = new FieldDescriptor[12];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType));
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize));
        array[2] = new FieldDescriptor("pst", "pst", 2, typeof(BitFlag), new NotifyEventHandler(this.AccessPieStyle), new ComputeDelegate(this.AccessPieStyle));
        array[3] = new FieldDescriptor("fAutoSplit", "fAutoSplit", 3, typeof(BitFlag), new NotifyEventHandler(this.AccessAutoSplit), new ComputeDelegate(this.AccessAutoSplit));
        array[4] = new FieldDescriptor("split", "split", 4, typeof(BitField), new NotifyEventHandler(this.AccessSplitType), new ComputeDelegate(this.AccessSplitType));
        array[5] = new FieldDescriptor("iSplitPos", "iSplitPos", 5, typeof(BitField), new NotifyEventHandler(this.AccessSplitPosition), new ComputeDelegate(this.AccessSplitPosition));
        array[6] = new FieldDescriptor("pcSplitPercent", "pcSplitPercent", 6, typeof(BitField), new NotifyEventHandler(this.AccessSplitPercent), new ComputeDelegate(this.AccessSplitPercent));
        array[7] = new FieldDescriptor("pcPie2Size", "pcPie2Size", 7, typeof(BitField), new NotifyEventHandler(this.AccessSecondPieSize), new ComputeDelegate(this.AccessSecondPieSize));
        array[8] = new FieldDescriptor("pcGap", "pcGap", 8, typeof(BitField), new NotifyEventHandler(this.AccessGapWidth), new ComputeDelegate(this.AccessGapWidth));
        array[9] = new FieldDescriptor("numSplitValue", "numSplitValue", 9, typeof(DoubleValue), new NotifyEventHandler(this.AccessSplitValue), new ComputeDelegate(this.AccessSplitValue));
        // HasShadow and the reserved bits are described by width (one and fifteen bits) because
        // they are packed into a single 16-bit field rather than stored on their own.
        array[10] = new FieldDescriptor("fHasShadow", "fHasShadow", 10, typeof(BitFlag), Index4.One, ErrorCode.d, new NotifyEventHandler(this.AccessHasShadow), new ComputeDelegate(this.AccessHasShadow));
        array[11] = new FieldDescriptor("reserved", "reserved", 11, typeof(BitField), Index4.Fifteen, new NotifyEventHandler(this.AccessReserved), new ComputeDelegate(this.AccessReserved));
        base.SetAnnotations(array);
    }
    /// <inheritdoc />
    public override void Render(RecordStreamWriter writer)
    {
        // Fields are written in the same order ReadBody reads them; changing one order without the
        // other breaks round-tripping.
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(PieStyle);
        writer.Write(AutoSplit);
        writer.Write(SplitType);
        writer.Write(SplitPosition);
        writer.Write(SplitPercent);
        writer.Write(SecondPieSize);
        writer.Write(GapWidth);
        // SplitValue renders itself instead of going through writer.Write, unlike the fields
        // around it.
        SplitValue.Render(writer);
        // Packs HasShadow into bit 0 and Reserved into bits 1 to 15 of a single 16-bit value, e.g.
        // shadow 1 and reserved 0 give 0x0001.
        BitField bits = new BitField(0);
        bits.SetBits(HasShadow.a().Value, 0, 1);
        bits.SetBits((uint)Reserved.Value().Value, 1, 15);
        writer.Write(bits);
    }
    /// <inheritdoc />
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        PieStyle = new BitFlag(reader);
        AutoSplit = new BitFlag(reader);
        SplitType = new BitField(reader);
        SplitPosition = new BitField(reader);
        SplitPercent = new BitField(reader);
        SecondPieSize = new BitField(reader);
        GapWidth = new BitField(reader);
        SplitValue = new DoubleValue(reader);
        // The last 16-bit field carries two values; it is split the same way Render packs it (bit
        // 0 shadow, bits 1 to 15 reserved).
        BitField bits = new BitField(reader);
        byte shadowBit;
        bits.GetBits(out shadowBit, 0, 1);
        HasShadow = new BitFlag(shadowBit);
        ushort reservedBits;
        bits.GetBits(out reservedBits, 1, 15);
        Reserved = new BitField(reservedBits);
    }
    /// <summary>
    /// sets the recordtype for serialization.
    /// </summary>
    private void AccessRecordType(object value) => RecordType = (BitField)value;
    /// <summary>
    /// Getter paired with the setter above; the descriptor uses both so the field can be handled
    /// generically.
    /// </summary>
    private object AccessRecordType() => RecordType;
    /// <summary>
    /// sets the recordsize for serialization.
    /// </summary>
    private void AccessRecordSize(object value) => RecordSize = (BitField)value;
    private object AccessRecordSize() => RecordSize;
    /// <summary>
    /// Setters cast without checking, so a value of the wrong type throws InvalidCastException.
    /// </summary>
    private void AccessPieStyle(object value) => this.PieStyle = (BitFlag)value;
    private object AccessPieStyle() => this.PieStyle;
    private void AccessAutoSplit(object value) => this.AutoSplit = (BitFlag)value;
    private object AccessAutoSplit() => this.AutoSplit;
    private void AccessSplitType(object value) => this.SplitType = (BitField)value;
    private object AccessSplitType() => this.SplitType;
    private void AccessSplitPosition(object value) => this.SplitPosition = (BitField)value;
    private object AccessSplitPosition() => this.SplitPosition;
    private void AccessSplitPercent(object value) => this.SplitPercent = (BitField)value;
    private object AccessSplitPercent() => this.SplitPercent;
    private void AccessSecondPieSize(object value) => this.SecondPieSize = (BitField)value;
    private object AccessSecondPieSize() => this.SecondPieSize;
    private void AccessGapWidth(object value) => this.GapWidth = (BitField)value;
    private object AccessGapWidth() => this.GapWidth;
    private void AccessSplitValue(object value) => this.SplitValue = (DoubleValue)value;
    private object AccessSplitValue() => this.SplitValue;
    private void AccessHasShadow(object value) => this.HasShadow = (BitFlag)value;
    private object AccessHasShadow() => this.HasShadow;
    private void AccessReserved(object value) => this.Reserved = (BitField)value;
    private object AccessReserved() => this.Reserved;
}
