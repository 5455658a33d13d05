/// <summary>
/// Reads and writes one axis-scale record: a record type and size header, five double values for
/// minimum, maximum, major unit, minor unit and cross value, and one packed word of flags. ReadBody
/// pulls the fields from a RecordReader in stream order and splits the flag word into eight one-bit
/// flags plus an eight-bit remainder. Render writes the same fields back in the same order and
/// repacks the flags into a fresh word. InitializeDefaults builds a descriptor table that binds
/// each field index to a setter and getter, so other code can reach any field by index. The
/// attributes on the fields repeat the indices and bit widths that the table and the packing code
/// use.
/// </summary>
internal class AxisScaleRecord : BiffRecordSpecification {
    /// <summary>
    /// FieldId values 2 through 15 match the index given to each descriptor in InitializeDefaults.
    /// Indices 0 and 1 belong to the record type and size.
    /// </summary>
    [FieldId(2UL)]
    public DoubleValue MinimumValue;

    [FieldId(3UL)]
    public DoubleValue MaximumValue;

    [FieldId(4UL)]
    public DoubleValue MajorUnit;

    [FieldId(5UL)]
    public DoubleValue MinorUnit;

    [FieldId(6UL)]
    public DoubleValue CrossValue;

    /// <summary>
    /// AutoMinimum opens the packed flag word. It is the only member here with FieldOrder, and its
    /// descriptor is the only one carrying ErrorCode.d. Each FieldPosition value equals the bit
    /// count that ReadBody and Render use for that slice: one bit for each of the eight flags.
    /// </summary>
    [FieldId(7UL)]
    [FieldPosition(1u)]
    [FieldOrder(2u)]
    public BitFlag AutoMinimum;

    [FieldId(8UL)]
    [FieldPosition(1u)]
    public BitFlag AutoMaximum;

    [FieldId(9UL)]
    [FieldPosition(1u)]
    public BitFlag AutoMajorUnit;

    [FieldId(10UL)]
    [FieldPosition(1u)]
    public BitFlag AutoMinorUnit;

    [FieldId(11UL)]
    [FieldPosition(1u)]
    public BitFlag AutoCrossValue;

    [FieldPosition(1u)]
    [FieldId(12UL)]
    public BitFlag LogScale;

    [FieldId(13UL)]
    [FieldPosition(1u)]
    public BitFlag Reversed;

    [FieldPosition(1u)]
    [FieldId(14UL)]
    public BitFlag CrossesAtMaximum;

    /// <summary>
    /// UnusedFlag covers bits 8 to 15, the upper eight bits of the flag word. It therefore holds a
    /// value from 0 to 255 rather than a single bit, and keeping it lets Render write those bits
    /// back.
    /// </summary>
    [FieldId(15UL)]
    [FieldPosition(8u)]
    public BitFlag UnusedFlag;

    public AxisScaleRecord() { }
    public AxisScaleRecord(RecordReader reader) : base(reader) { }
    
    /// <summary>
    /// The array size must equal the number of descriptors, 16 here: two header entries plus
    /// fourteen fields. Each descriptor gives a name string, its index, the value type, an Index4
    /// width for packed flags matching the bit count, and the delegates that set and get the field.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[16] {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("numMin", "numMin", 2, typeof(DoubleValue), new NotifyEventHandler(this.SetMinimumValue), new ComputeDelegate(this.GetMinimumValue)),
            new FieldDescriptor("numMax", "numMax", 3, typeof(DoubleValue), new NotifyEventHandler(this.SetMaximumValue), new ComputeDelegate(this.GetMaximumValue)),
            new FieldDescriptor("numMajor", "numMajor", 4, typeof(DoubleValue), new NotifyEventHandler(this.SetMajorUnit), new ComputeDelegate(this.GetMajorUnit)),
            new FieldDescriptor("numMinor", "numMinor", 5, typeof(DoubleValue), new NotifyEventHandler(this.SetMinorUnit), new ComputeDelegate(this.GetMinorUnit)),
            new FieldDescriptor("numCross", "numCross", 6, typeof(DoubleValue), new NotifyEventHandler(this.SetCrossValue), new ComputeDelegate(this.GetCrossValue)),
            new FieldDescriptor("fAutoMin", "fAutoMin", 7, typeof(BitFlag), Index4.One, ErrorCode.d, new NotifyEventHandler(this.SetAutoMinimum), new ComputeDelegate(this.GetAutoMinimum)),
            new FieldDescriptor("fAutoMax", "fAutoMax", 8, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetAutoMaximum), new ComputeDelegate(this.GetAutoMaximum)),
            new FieldDescriptor("fAutoMajor", "fAutoMajor", 9, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetAutoMajorUnit), new ComputeDelegate(this.GetAutoMajorUnit)),
            new FieldDescriptor("fAutoMinor", "fAutoMinor", 10, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetAutoMinorUnit), new ComputeDelegate(this.GetAutoMinorUnit)),
            new FieldDescriptor("fAutoCross", "fAutoCross", 11, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetAutoCrossValue), new ComputeDelegate(this.GetAutoCrossValue)),
            new FieldDescriptor("fLog", "fLog", 12, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetLogScale), new ComputeDelegate(this.GetLogScale)),
            new FieldDescriptor("fReversed", "fReversed", 13, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetReversed), new ComputeDelegate(this.GetReversed)),
            new FieldDescriptor("fMaxCross", "fMaxCross", 14, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetCrossesAtMaximum), new ComputeDelegate(this.GetCrossesAtMaximum)),
            new FieldDescriptor("unused", "unused", 15, typeof(BitFlag), Index4.Eight, new NotifyEventHandler(this.SetUnusedFlag), new ComputeDelegate(this.GetUnusedFlag))
        };
        // The table goes to the base class once every index from 0 to 15 is bound. The descriptor
        // order follows the stream order used by ReadBody and Render.
        base.SetAnnotations(fields);
    }

    /// <summary>
    /// Reads strictly in stream order: the header, then five doubles, then the flag word. Each
    /// constructor consumes its own bytes from the reader, so reordering these lines would shift
    /// every later field.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        // The five doubles are read back to back, each DoubleValue constructor taking its bytes in
        // turn.
        this.MinimumValue = new DoubleValue(reader);
        this.MaximumValue = new DoubleValue(reader);
        this.MajorUnit = new DoubleValue(reader);
        this.MinorUnit = new DoubleValue(reader);
        this.CrossValue = new DoubleValue(reader);
        // A single BitField read holds all nine flag values. Each GetBits call below takes a start
        // bit and a count and copies that slice into a byte.
        BitField flags = new BitField(reader);
        byte autoMinimum;
        flags.GetBits(out autoMinimum, 0, 1);
        this.AutoMinimum = new BitFlag(autoMinimum);
        byte autoMaximum;
        flags.GetBits(out autoMaximum, 1, 1);
        this.AutoMaximum = new BitFlag(autoMaximum);
        byte autoMajorUnit;
        flags.GetBits(out autoMajorUnit, 2, 1);
        this.AutoMajorUnit = new BitFlag(autoMajorUnit);
        byte autoMinorUnit;
        flags.GetBits(out autoMinorUnit, 3, 1);
        this.AutoMinorUnit = new BitFlag(autoMinorUnit);
        byte autoCrossValue;
        flags.GetBits(out autoCrossValue, 4, 1);
        this.AutoCrossValue = new BitFlag(autoCrossValue);
        byte logScale;
        flags.GetBits(out logScale, 5, 1);
        this.LogScale = new BitFlag(logScale);
        byte reversed;
        flags.GetBits(out reversed, 6, 1);
        this.Reversed = new BitFlag(reversed);
        byte crossesAtMaximum;
        flags.GetBits(out crossesAtMaximum, 7, 1);
        this.CrossesAtMaximum = new BitFlag(crossesAtMaximum);
        // Take a flag word of 0x0121, counting bit 0 as the lowest. Bit 0 gives AutoMinimum 1, bit
        // 5 gives LogScale 1, and bits 8 to 15 give UnusedFlag 1. All other flags read 0.
        byte unusedFlag;
        flags.GetBits(out unusedFlag, 8, 8);
        this.UnusedFlag = new BitFlag(unusedFlag);
    }

    /// <summary>
    /// Writes the fields in the same order ReadBody reads them, so the output layout matches what
    /// ReadBody expects.
    /// </summary>
    public override void Render(RecordStreamWriter writer) {
        // The offset is recorded before any bytes are written, so it marks where this record
        // starts in the output.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        // The doubles are written through their own Render method, while the header and flag word
        // go through writer.Write.
        this.MinimumValue.Render(writer);
        this.MaximumValue.Render(writer);
        this.MajorUnit.Render(writer);
        this.MinorUnit.Render(writer);
        this.CrossValue.Render(writer);
        // The word starts at zero and each SetBits call fills its own slice. Together the slices
        // cover bits 0 to 15 with no overlap, so every bit of the word comes from exactly one
        // field.
        BitField flags = new BitField(0);
        // Flags are packed from the lowest bit up. For example, AutoMinimum 1 and Reversed 1, with
        // all others 0, give 0x0041.
        flags.SetBits(this.AutoMinimum.a().Value, 0, 1);
        flags.SetBits(this.AutoMaximum.a().Value, 1, 1);
        flags.SetBits(this.AutoMajorUnit.a().Value, 2, 1);
        flags.SetBits(this.AutoMinorUnit.a().Value, 3, 1);
        flags.SetBits(this.AutoCrossValue.a().Value, 4, 1);
        flags.SetBits(this.LogScale.a().Value, 5, 1);
        flags.SetBits(this.Reversed.a().Value, 6, 1);
        flags.SetBits(this.CrossesAtMaximum.a().Value, 7, 1);
        flags.SetBits(this.UnusedFlag.a().Value, 8, 8);
        writer.Write(flags);
    }
    /// <summary>
    /// Each pair below is the setter and getter bound in InitializeDefaults. The setter casts the
    /// boxed object to the field type, which throws InvalidCastException if it is passed any other
    /// type.
    /// </summary>
    private void SetRecordType(object value) => this.RecordType = (BitField)value;
    private object GetRecordType() => (object)this.RecordType;
    private void SetRecordSize(object value) => this.RecordSize = (BitField)value;
    private object GetRecordSize() => (object)this.RecordSize;
    private void SetMinimumValue(object value) => this.MinimumValue = (DoubleValue)value;
    private object GetMinimumValue() => (object)this.MinimumValue;
    private void SetMaximumValue(object value) => this.MaximumValue = (DoubleValue)value;
    private object GetMaximumValue() => (object)this.MaximumValue;
    private void SetMajorUnit(object value) => this.MajorUnit = (DoubleValue)value;
    private object GetMajorUnit() => (object)this.MajorUnit;
    private void SetMinorUnit(object value) => this.MinorUnit = (DoubleValue)value;
    private object GetMinorUnit() => (object)this.MinorUnit;
    private void SetCrossValue(object value) => this.CrossValue = (DoubleValue)value;
    private object GetCrossValue() => (object)this.CrossValue;
    private void SetAutoMinimum(object value) => this.AutoMinimum = (BitFlag)value;
    private object GetAutoMinimum() => (object)this.AutoMinimum;
    private void SetAutoMaximum(object value) => this.AutoMaximum = (BitFlag)value;
    private object GetAutoMaximum() => (object)this.AutoMaximum;
    private void SetAutoMajorUnit(object value) => this.AutoMajorUnit = (BitFlag)value;
    private object GetAutoMajorUnit() => (object)this.AutoMajorUnit;
    private void SetAutoMinorUnit(object value) => this.AutoMinorUnit = (BitFlag)value;
    private object GetAutoMinorUnit() => (object)this.AutoMinorUnit;
    private void SetAutoCrossValue(object value) => this.AutoCrossValue = (BitFlag)value;
    private object GetAutoCrossValue() => (object)this.AutoCrossValue;
    private void SetLogScale(object value) => this.LogScale = (BitFlag)value;
    private object GetLogScale() => (object)this.LogScale;
    private void SetReversed(object value) => this.Reversed = (BitFlag)value;
    private object GetReversed() => (object)this.Reversed;
    private void SetCrossesAtMaximum(object value) => this.CrossesAtMaximum = (BitFlag)value;
    private object GetCrossesAtMaximum() => (object)this.CrossesAtMaximum;
    private void SetUnusedFlag(object value) => this.UnusedFlag = (BitFlag)value;
    private object GetUnusedFlag() => (object)this.UnusedFlag;
}
