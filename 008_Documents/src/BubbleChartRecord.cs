/// <summary>
/// Reads and writes a bubble-chart record: the record type and size header, two BitField values for
/// the size ratio and bubble size, and one flag word. The flag word splits into three one-bit flags
/// and a thirteen-bit reserved slice. ReadBody and Render walk the fields in the same order,
/// unpacking and then repacking the flag word. InitializeDefaults binds each field index to a
/// setter and getter so the fields can be reached by index.
/// </summary>
internal class BubbleChartRecord : BiffRecordSpecification {
    /// <summary>
    /// FieldId 2 to 7 match descriptor indices 2 to 7. Indices 0 and 1 are the header.
    /// </summary>
    [FieldId(2UL)]
    public BitField PcBubbleSizeRatio;

    [FieldId(3UL)]
    public BitField BubbleSize;

    /// <summary>
    /// ShowBubbles starts the packed flag word. It is marked by FieldOrder and, in its descriptor,
    /// by ErrorCode.d. The FieldPosition values are the slice widths, 1, 1, 1 and 13, which sum to
    /// sixteen bits.
    /// </summary>
    [FieldOrder(2u)]
    [FieldPosition(1u)]
    [FieldId(4UL)]
    public BitFlag ShowBubbles;

    [FieldPosition(1u)]
    [FieldId(5UL)]
    public BitFlag ShowNegativeBubbles;

    [FieldPosition(1u)]
    [FieldId(6UL)]
    public BitFlag HasShadow;

    /// <summary>
    /// Reserved spans bits 3 to 15, so it can hold 0 to 8191. It is kept so Render can put those
    /// bits back.
    /// </summary>
    [FieldId(7UL)]
    [FieldPosition(13u)]
    public BitField Reserved;

    public BubbleChartRecord() { }
    public BubbleChartRecord(RecordReader reader) : base(reader) { }
    
    public override void InitializeDefaults() {
        // Eight descriptors: two header entries and six fields. Index4.One or Index4.Thirteen
        // gives the width of each packed slice.
        FieldDescriptor[] fields = new FieldDescriptor[8] {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("pcBubbleSizeRatio", "pcBubbleSizeRatio", 2, typeof(BitField), new NotifyEventHandler(this.SetPcBubbleSizeRatio), new ComputeDelegate(this.GetPcBubbleSizeRatio)),
            new FieldDescriptor("wBubbleSize", "wBubbleSize", 3, typeof(BitField), new NotifyEventHandler(this.SetBubbleSize), new ComputeDelegate(this.GetBubbleSize)),
            new FieldDescriptor("fBubbles", "fBubbles", 4, typeof(BitFlag), Index4.One, ErrorCode.d, new NotifyEventHandler(this.SetShowBubbles), new ComputeDelegate(this.GetShowBubbles)),
            new FieldDescriptor("fShowNegBubbles", "fShowNegBubbles", 5, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetShowNegativeBubbles), new ComputeDelegate(this.GetShowNegativeBubbles)),
            new FieldDescriptor("fHasShadow", "fHasShadow", 6, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetHasShadow), new ComputeDelegate(this.GetHasShadow)),
            new FieldDescriptor("reserved", "reserved", 7, typeof(BitField), Index4.Thirteen, new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved))
        };
        base.SetAnnotations(fields);
    }

    /// <summary>
    /// Reads in stream order: the header, size ratio, bubble size, then the flag word. Reordering
    /// these lines would misalign every later field.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.PcBubbleSizeRatio = new BitField(reader);
        this.BubbleSize = new BitField(reader);
        // The flag word is read once and then sliced: bits 0, 1 and 2 are the three flags, and
        // bits 3 to 15 are the reserved value.
        BitField flags = new BitField(reader);
        byte showBubbles;
        flags.GetBits(out showBubbles, 0, 1);
        this.ShowBubbles = new BitFlag(showBubbles);
        byte showNegativeBubbles;
        flags.GetBits(out showNegativeBubbles, 1, 1);
        this.ShowNegativeBubbles = new BitFlag(showNegativeBubbles);
        byte hasShadow;
        flags.GetBits(out hasShadow, 2, 1);
        this.HasShadow = new BitFlag(hasShadow);
        // A ushort is needed here because thirteen bits do not fit in a byte.
        ushort reserved;
        flags.GetBits(out reserved, 3, 13);
        this.Reserved = new BitField(reserved);
    }

    /// <summary>
    /// The offset of the record start is recorded first, then the fields go out in the order
    /// ReadBody reads them.
    /// </summary>
    public override void Render(RecordStreamWriter writer) {
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.PcBubbleSizeRatio);
        writer.Write(this.BubbleSize);
        // Starting from zero, the four SetBits calls cover bits 0 to 15 exactly once. For example,
        // ShowBubbles 1, ShowNegativeBubbles 0, HasShadow 1 and Reserved 0 give 0x0005.
        BitField flags = new BitField(0);
        flags.SetBits(this.ShowBubbles.a().Value, 0, 1);
        flags.SetBits(this.ShowNegativeBubbles.a().Value, 1, 1);
        flags.SetBits(this.HasShadow.a().Value, 2, 1);
        // The reserved value is widened to uint before it is packed into its thirteen-bit slice at
        // bit 3.
        flags.SetBits((uint)this.Reserved.Value().Value, 3, 13);
        writer.Write(flags);
    }
    /// <summary>
    /// These setter and getter pairs are the delegates bound in InitializeDefaults. Each setter
    /// casts the boxed object, so passing another type throws InvalidCastException.
    /// </summary>
    private void SetRecordType(object value) => this.RecordType = (BitField)value;
    private object GetRecordType() => (object)this.RecordType;
    private void SetRecordSize(object value) => this.RecordSize = (BitField)value;
    private object GetRecordSize() => (object)this.RecordSize;
    private void SetPcBubbleSizeRatio(object value) => this.PcBubbleSizeRatio = (BitField)value;
    private object GetPcBubbleSizeRatio() => (object)this.PcBubbleSizeRatio;
    private void SetBubbleSize(object value) => this.BubbleSize = (BitField)value;
    private object GetBubbleSize() => (object)this.BubbleSize;
    private void SetShowBubbles(object value) => this.ShowBubbles = (BitFlag)value;
    private object GetShowBubbles() => (object)this.ShowBubbles;
    private void SetShowNegativeBubbles(object value) => this.ShowNegativeBubbles = (BitFlag)value;
    private object GetShowNegativeBubbles() => (object)this.ShowNegativeBubbles;
    private void SetHasShadow(object value) => this.HasShadow = (BitFlag)value;
    private object GetHasShadow() => (object)this.HasShadow;
    private void SetReserved(object value) => this.Reserved = (BitField)value;
    private object GetReserved() => (object)this.Reserved;
}
