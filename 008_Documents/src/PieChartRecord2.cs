/// <summary>
/// Reads and writes a pie-chart record: the type and size header, a start angle and a donut value
/// as BitField values, and one flag word. The flag word holds two one-bit flags and a fourteen-bit
/// reserved slice. ReadBody reads the fields in stream order and slices the flag word. Render
/// writes them back in the same order and rebuilds the word from zero. InitializeDefaults binds
/// indices 0 to 6 to setter and getter delegates so the fields can be reached by index.
/// </summary>
internal class PieChartRecord2 : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField StartAngle;

    [FieldId(3UL)]
    public BitField PcDonut;

    /// <summary>
    /// HasShadow opens the flag word, marked by FieldOrder and, in its descriptor, by ErrorCode.d.
    /// The widths 1, 1 and 14 sum to sixteen bits.
    /// </summary>
    [FieldPosition(1u)]
    [FieldOrder(2u)]
    [FieldId(4UL)]
    public BitFlag HasShadow;

    [FieldId(5UL)]
    [FieldPosition(1u)]
    public BitFlag ShowLeaderLines;

    /// <summary>
    /// Reserved takes bits 2 to 15, giving values from 0 to 16383.
    /// </summary>
    [FieldId(6UL)]
    [FieldPosition(14u)]
    public BitField Reserved;

    public PieChartRecord2() { }
    public PieChartRecord2(RecordReader reader) : base(reader) { }
    
    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[7] {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("anStart", "anStart", 2, typeof(BitField), new NotifyEventHandler(this.SetStartAngle), new ComputeDelegate(this.GetStartAngle)),
            new FieldDescriptor("pcDonut", "pcDonut", 3, typeof(BitField), new NotifyEventHandler(this.SetPcDonut), new ComputeDelegate(this.GetPcDonut)),
            new FieldDescriptor("fHasShadow", "fHasShadow", 4, typeof(BitFlag), Index4.One, ErrorCode.d, new NotifyEventHandler(this.SetHasShadow), new ComputeDelegate(this.GetHasShadow)),
            new FieldDescriptor("fShowLdrLines", "fShowLdrLines", 5, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetShowLeaderLines), new ComputeDelegate(this.GetShowLeaderLines)),
            new FieldDescriptor("reserved", "reserved", 6, typeof(BitField), Index4.Fourteen, new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved))
        };
        base.SetAnnotations(fields);
    }

    /// <summary>
    /// The order must mirror Render exactly: header, start angle, donut value, then the flag word.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.StartAngle = new BitField(reader);
        this.PcDonut = new BitField(reader);
        // Bit 0 is HasShadow, bit 1 is ShowLeaderLines, and bits 2 to 15 are the reserved slice. A
        // ushort is used because fourteen bits do not fit in a byte.
        BitField flags = new BitField(reader);
        byte hasShadow;
        flags.GetBits(out hasShadow, 0, 1);
        this.HasShadow = new BitFlag(hasShadow);
        byte showLeaderLines;
        flags.GetBits(out showLeaderLines, 1, 1);
        this.ShowLeaderLines = new BitFlag(showLeaderLines);
        ushort reserved;
        flags.GetBits(out reserved, 2, 14);
        this.Reserved = new BitField(reserved);
    }

    public override void Render(RecordStreamWriter writer) {
        // The offset is recorded before writing, so it marks the start of this record.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.StartAngle);
        writer.Write(this.PcDonut);
        // Each SetBits call fills its own slice of the zeroed word. For example, HasShadow 0,
        // ShowLeaderLines 1 and Reserved 0 give 0x0002. Any reserved bits read earlier are written
        // back at bit 2 and up.
        BitField flags = new BitField(0);
        flags.SetBits(this.HasShadow.a().Value, 0, 1);
        flags.SetBits(this.ShowLeaderLines.a().Value, 1, 1);
        flags.SetBits((uint)this.Reserved.Value().Value, 2, 14);
        writer.Write(flags);
    }
    /// <summary>
    /// The setters cast the boxed value to the field type, which throws InvalidCastException for
    /// any other type.
    /// </summary>
    private void SetRecordType(object value) => this.RecordType = (BitField)value;
    private object GetRecordType() => (object)this.RecordType;
    private void SetRecordSize(object value) => this.RecordSize = (BitField)value;
    private object GetRecordSize() => (object)this.RecordSize;
    private void SetStartAngle(object value) => this.StartAngle = (BitField)value;
    private object GetStartAngle() => (object)this.StartAngle;
    private void SetPcDonut(object value) => this.PcDonut = (BitField)value;
    private object GetPcDonut() => (object)this.PcDonut;
    private void SetHasShadow(object value) => this.HasShadow = (BitFlag)value;
    private object GetHasShadow() => (object)this.HasShadow;
    private void SetShowLeaderLines(object value) => this.ShowLeaderLines = (BitFlag)value;
    private object GetShowLeaderLines() => (object)this.ShowLeaderLines;
    private void SetReserved(object value) => this.Reserved = (BitField)value;
    private object GetReserved() => (object)this.Reserved;
}
