/// <summary>
/// Reads and writes a text-format record. Its fields are the type and size header, four BitFlag
/// values, a color, four reserved 32-bit fields, a flag word split into six slices, a color index
/// and a text rotation. ReadBody consumes these in stream order, and Render writes them in the same
/// order, rebuilding the flag word from zero. Unlike the packed flags, TicketMajor, TicketMinor,
/// TextLayout and BackgroundMode are built straight from the reader rather than sliced from a word.
/// InitializeDefaults binds each of the 19 indices to a setter and getter.
/// </summary>
internal class TextFormatRecord : BiffRecordSpecification {
    /// <summary>
    /// These four have no FieldPosition and no Index4 width in their descriptors, which matches how
    /// ReadBody builds them directly from the reader.
    /// </summary>
    [FieldId(2UL)]
    public BitFlag TicketMajor;

    [FieldId(3UL)]
    public BitFlag TicketMinor;

    [FieldId(4UL)]
    public BitFlag TextLayout;

    [FieldId(5UL)]
    public BitFlag BackgroundMode;

    [FieldId(6UL)]
    public ColorValue Color;

    /// <summary>
    /// The reserved values are still read and written so that the fields after them stay at the
    /// right position in the stream.
    /// </summary>
    [FieldId(7UL)]
    public UInt32Field Reserved1;

    [FieldId(8UL)]
    public UInt32Field Reserved2;

    [FieldId(9UL)]
    public UInt32Field Reserved3;

    [FieldId(10UL)]
    public UInt32Field Reserved4;

    /// <summary>
    /// AutoColor opens the flag word, marked by FieldOrder and, in its descriptor, by ErrorCode.d.
    /// The slice widths 1, 1, 3, 1, 8 and 2 sum to sixteen bits.
    /// </summary>
    [FieldId(11UL)]
    [FieldPosition(1u)]
    [FieldOrder(2u)]
    public BitFlag AutoColor;

    [FieldId(12UL)]
    [FieldPosition(1u)]
    public BitFlag AutoMode;

    /// <summary>
    /// Rotation is three bits wide, so it holds 0 to 7, even though it is stored as a BitFlag.
    /// </summary>
    [FieldPosition(3u)]
    [FieldId(13UL)]
    public BitFlag Rotation;

    [FieldId(14UL)]
    [FieldPosition(1u)]
    public BitFlag AutoRotation;

    /// <summary>
    /// UnusedFlag holds bits 6 to 13, values 0 to 255, and is kept so Render can write those bits
    /// back.
    /// </summary>
    [FieldPosition(8u)]
    [FieldId(15UL)]
    public BitFlag UnusedFlag;

    /// <summary>
    /// ReadingOrder takes the top two bits, 14 and 15, giving values 0 to 3.
    /// </summary>
    [FieldId(16UL)]
    [FieldPosition(2u)]
    public BitFlag ReadingOrder;

    /// <summary>
    /// ColorIndex is read with its own constructor but written in Render as a cast to BitField.
    /// </summary>
    [FieldId(17UL)]
    public ColorIndex ColorIndex;

    [FieldId(18UL)]
    public BitField TextRotation;

    public TextFormatRecord() { }
    public TextFormatRecord(RecordReader reader) : base(reader) { }
    
    public override void InitializeDefaults() {
        // Nineteen descriptors: the header at indices 0 and 1, and the fields at 2 to 18 matching
        // their FieldId. Only the six packed slices carry an Index4 width.
        FieldDescriptor[] fields = new FieldDescriptor[19] {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("tktMajor", "tktMajor", 2, typeof(BitFlag), new NotifyEventHandler(this.SetTicketMajor), new ComputeDelegate(this.GetTicketMajor)),
            new FieldDescriptor("tktMinor", "tktMinor", 3, typeof(BitFlag), new NotifyEventHandler(this.SetTicketMinor), new ComputeDelegate(this.GetTicketMinor)),
            new FieldDescriptor("tlt", "tlt", 4, typeof(BitFlag), new NotifyEventHandler(this.SetTextLayout), new ComputeDelegate(this.GetTextLayout)),
            new FieldDescriptor("wBkgMode", "wBkgMode", 5, typeof(BitFlag), new NotifyEventHandler(this.SetBackgroundMode), new ComputeDelegate(this.GetBackgroundMode)),
            new FieldDescriptor("rgb", "rgb", 6, typeof(ColorValue), new NotifyEventHandler(this.SetColor), new ComputeDelegate(this.GetColor)),
            new FieldDescriptor("reserved1", "reserved1", 7, typeof(UInt32Field), new NotifyEventHandler(this.SetReserved1), new ComputeDelegate(this.GetReserved1)),
            new FieldDescriptor("reserved2", "reserved2", 8, typeof(UInt32Field), new NotifyEventHandler(this.SetReserved2), new ComputeDelegate(this.GetReserved2)),
            new FieldDescriptor("reserved3", "reserved3", 9, typeof(UInt32Field), new NotifyEventHandler(this.SetReserved3), new ComputeDelegate(this.GetReserved3)),
            new FieldDescriptor("reserved4", "reserved4", 10, typeof(UInt32Field), new NotifyEventHandler(this.SetReserved4), new ComputeDelegate(this.GetReserved4)),
            new FieldDescriptor("fAutoCo", "fAutoCo", 11, typeof(BitFlag), Index4.One, ErrorCode.d, new NotifyEventHandler(this.SetAutoColor), new ComputeDelegate(this.GetAutoColor)),
            new FieldDescriptor("fAutoMode", "fAutoMode", 12, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetAutoMode), new ComputeDelegate(this.GetAutoMode)),
            new FieldDescriptor("rot", "rot", 13, typeof(BitFlag), Index4.Three, new NotifyEventHandler(this.SetRotation), new ComputeDelegate(this.GetRotation)),
            new FieldDescriptor("fAutoRot", "fAutoRot", 14, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetAutoRotation), new ComputeDelegate(this.GetAutoRotation)),
            new FieldDescriptor("unused", "unused", 15, typeof(BitFlag), Index4.Eight, new NotifyEventHandler(this.SetUnusedFlag), new ComputeDelegate(this.GetUnusedFlag)),
            new FieldDescriptor("iReadingOrder", "iReadingOrder", 16, typeof(BitFlag), Index4.Two, new NotifyEventHandler(this.SetReadingOrder), new ComputeDelegate(this.GetReadingOrder)),
            new FieldDescriptor("icv", "icv", 17, typeof(ColorIndex), new NotifyEventHandler(this.SetColorIndex), new ComputeDelegate(this.GetColorIndex)),
            new FieldDescriptor("trot", "trot", 18, typeof(BitField), new NotifyEventHandler(this.SetTextRotation), new ComputeDelegate(this.GetTextRotation))
        };
        base.SetAnnotations(fields);
    }

    /// <summary>
    /// Order matters here. Each constructor consumes its own bytes, so the color, reserved values
    /// and flag word must be read exactly in the order Render writes them.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        this.RecordType = new BitField(reader);
        this.RecordSize = new BitField(reader);
        this.TicketMajor = new BitFlag(reader);
        this.TicketMinor = new BitFlag(reader);
        this.TextLayout = new BitFlag(reader);
        this.BackgroundMode = new BitFlag(reader);
        this.Color = new ColorValue(reader);
        this.Reserved1 = new UInt32Field(reader);
        this.Reserved2 = new UInt32Field(reader);
        this.Reserved3 = new UInt32Field(reader);
        this.Reserved4 = new UInt32Field(reader);
        // The flag word is sliced into six parts, each by start bit and count. The slices sit back
        // to back from bit 0 to bit 15.
        BitField flags = new BitField(reader);
        byte autoColor;
        flags.GetBits(out autoColor, 0, 1);
        this.AutoColor = new BitFlag(autoColor);
        byte autoMode;
        flags.GetBits(out autoMode, 1, 1);
        this.AutoMode = new BitFlag(autoMode);
        // For a word of 0x000C, bits 2 and 3 are set, so Rotation reads as 3 and every other slice
        // reads as 0.
        byte rotation;
        flags.GetBits(out rotation, 2, 3);
        this.Rotation = new BitFlag(rotation);
        byte autoRotation;
        flags.GetBits(out autoRotation, 5, 1);
        this.AutoRotation = new BitFlag(autoRotation);
        byte unusedFlag;
        flags.GetBits(out unusedFlag, 6, 8);
        this.UnusedFlag = new BitFlag(unusedFlag);
        byte readingOrder;
        flags.GetBits(out readingOrder, 14, 2);
        this.ReadingOrder = new BitFlag(readingOrder);
        // ColorIndex and TextRotation follow the flag word and lie outside the packed bits.
        this.ColorIndex = new ColorIndex(reader);
        this.TextRotation = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        // The offset is recorded first, so it marks where this record begins.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(this.RecordType);
        writer.Write(this.RecordSize);
        writer.Write(this.TicketMajor);
        writer.Write(this.TicketMinor);
        writer.Write(this.TextLayout);
        writer.Write(this.BackgroundMode);
        // Color is written through its own Render method, while the other fields go through
        // writer.Write.
        this.Color.Render(writer);
        writer.Write(this.Reserved1);
        writer.Write(this.Reserved2);
        writer.Write(this.Reserved3);
        writer.Write(this.Reserved4);
        // Starting from zero, each SetBits call fills one slice. For example, Rotation 3 and
        // ReadingOrder 1, with the rest 0, give 0x400C.
        BitField flags = new BitField(0);
        flags.SetBits(this.AutoColor.a().Value, 0, 1);
        flags.SetBits(this.AutoMode.a().Value, 1, 1);
        flags.SetBits(this.Rotation.a().Value, 2, 3);
        flags.SetBits(this.AutoRotation.a().Value, 5, 1);
        flags.SetBits(this.UnusedFlag.a().Value, 6, 8);
        flags.SetBits(this.ReadingOrder.a().Value, 14, 2);
        writer.Write(flags);
        // The cast to BitField is the write-side counterpart of reading this field with the
        // ColorIndex constructor.
        writer.Write((BitField)this.ColorIndex);
        writer.Write(this.TextRotation);
    }
    /// <summary>
    /// These are the setter and getter delegates bound in InitializeDefaults. Each setter casts the
    /// boxed value, so any other type throws InvalidCastException.
    /// </summary>
    private void SetRecordType(object value) => this.RecordType = (BitField)value;
    private object GetRecordType() => (object)this.RecordType;
    private void SetRecordSize(object value) => this.RecordSize = (BitField)value;
    private object GetRecordSize() => (object)this.RecordSize;
    private void SetTicketMajor(object value) => this.TicketMajor = (BitFlag)value;
    private object GetTicketMajor() => (object)this.TicketMajor;
    private void SetTicketMinor(object value) => this.TicketMinor = (BitFlag)value;
    private object GetTicketMinor() => (object)this.TicketMinor;
    private void SetTextLayout(object value) => this.TextLayout = (BitFlag)value;
    private object GetTextLayout() => (object)this.TextLayout;
    private void SetBackgroundMode(object value) => this.BackgroundMode = (BitFlag)value;
    private object GetBackgroundMode() => (object)this.BackgroundMode;
    private void SetColor(object value) => this.Color = (ColorValue)value;
    private object GetColor() => (object)this.Color;
    private void SetReserved1(object value) => this.Reserved1 = (UInt32Field)value;
    private object GetReserved1() => (object)this.Reserved1;
    private void SetReserved2(object value) => this.Reserved2 = (UInt32Field)value;
    private object GetReserved2() => (object)this.Reserved2;
    private void SetReserved3(object value) => this.Reserved3 = (UInt32Field)value;
    private object GetReserved3() => (object)this.Reserved3;
    private void SetReserved4(object value) => this.Reserved4 = (UInt32Field)value;
    private object GetReserved4() => (object)this.Reserved4;
    private void SetAutoColor(object value) => this.AutoColor = (BitFlag)value;
    private object GetAutoColor() => (object)this.AutoColor;
    private void SetAutoMode(object value) => this.AutoMode = (BitFlag)value;
    private object GetAutoMode() => (object)this.AutoMode;
    private void SetRotation(object value) => this.Rotation = (BitFlag)value;
    private object GetRotation() => (object)this.Rotation;
    private void SetAutoRotation(object value) => this.AutoRotation = (BitFlag)value;
    private object GetAutoRotation() => (object)this.AutoRotation;
    private void SetUnusedFlag(object value) => this.UnusedFlag = (BitFlag)value;
    private object GetUnusedFlag() => (object)this.UnusedFlag;
    private void SetReadingOrder(object value) => this.ReadingOrder = (BitFlag)value;
    private object GetReadingOrder() => (object)this.ReadingOrder;
    private void SetColorIndex(object value) => this.ColorIndex = (ColorIndex)value;
    private object GetColorIndex() => (object)this.ColorIndex;
    private void SetTextRotation(object value) => this.TextRotation = (BitField)value;
    private object GetTextRotation() => (object)this.TextRotation;
}
