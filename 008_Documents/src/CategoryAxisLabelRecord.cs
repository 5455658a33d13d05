/// <summary>
/// Represents the record holding automatic category label settings of an axis.
/// </summary>
internal class CategoryAxisLabelRecord : BiffRecordSpecification
{
    /// <summary>
    /// Future record header.
    /// </summary>
    [FieldId(2UL)]
    public FrtHeader FrtHeader;
    /// <summary>
    /// FieldId values continue from FrtHeader at 2 and give the order in which ReadBody reads these
    /// fields.
    /// </summary>
    [FieldId(3UL)]
    public BitField Offset;
    [FieldId(4UL)]
    public BitField ValueAt;
    /// <summary>
    /// Determines if real category levels are used for automatic category determination
    /// </summary>
    [FieldPosition(1u), FieldOrder(2u), FieldId(5UL)]
    public BitFlag AutoCategoryLabel;
    [FieldId(6UL), FieldPosition(15u)]
    public BitField Unused;
    /// <summary>
    /// Reserved
    /// </summary>
    [FieldId(7UL)]
    public BitField Reserved;
    /// <summary>
    /// Leaves every field null, including FrtHeader and AutoCategoryLabel, which Render
    /// dereferences.
    /// </summary>
    public CategoryAxisLabelRecord()
    {
    }
    public CategoryAxisLabelRecord(RecordReader reader) : base(reader)
    {
    }
    /// <summary>
    /// Create the generic property descriptor.
    /// </summary>
    public override void InitializeDefaults()
    {
        // Eight descriptors, indexed 0 to 7 to match the FieldId values, each pairing a setter and
        // a getter for one field.
        FieldDescriptor[] array = new FieldDescriptor[8];
        array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType));
        array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize));
        array[2] = new FieldDescriptor("FrtHeaderOld", "FrtHeaderOld", 2, typeof(FrtHeader), new NotifyEventHandler(this.AccessFrtHeader), new ComputeDelegate(this.AccessFrtHeader));
        array[3] = new FieldDescriptor("wOffset", "wOffset", 3, typeof(BitField), new NotifyEventHandler(this.AccessOffset), new ComputeDelegate(this.AccessOffset));
        array[4] = new FieldDescriptor("at", "at", 4, typeof(BitField), new NotifyEventHandler(this.AccessValueAt), new ComputeDelegate(this.AccessValueAt));
        // The 1 here and the 15 in the next descriptor match the FieldPosition attributes of
        // AutoCategoryLabel and Unused, the widths of the two parts of one packed field.
        array[5] = new FieldDescriptor("cAutoCatLabelReal", "cAutoCatLabelReal", 5, typeof(BitFlag), Index4.One, ErrorCode.d, new NotifyEventHandler(this.AccessAutoCategoryLabel), new ComputeDelegate(this.AccessAutoCategoryLabel));
        array[6] = new FieldDescriptor("unused", "unused", 6, typeof(BitField), Index4.Fifteen, new NotifyEventHandler(this.AccessUnused), new ComputeDelegate(this.AccessUnused));
        array[7] = new FieldDescriptor("reserved", "reserved", 7, typeof(BitField), new NotifyEventHandler(this.AccessReserved), new ComputeDelegate(this.AccessReserved));
        base.SetAnnotations(array);
    }
    /// <inheritdoc />
    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // FrtHeader reads its own bytes here and writes them through its own Render, so its layout
        // is kept in that type.
        FrtHeader = new FrtHeader(reader);
        Offset = new BitField(reader);
        ValueAt = new BitField(reader);
        // One BitField holds both AutoCategoryLabel in bit 0 and Unused in bits 1 to 15; it is
        // read once and split below.
        BitField bits = new BitField(reader);
        byte labelBit;
        // Example: a packed value of 3 (binary 11) gives bit 0 = 1, so AutoCategoryLabel is 1.
        bits.GetBits(out labelBit, 0, 1);
        AutoCategoryLabel = new BitFlag(labelBit);
        ushort unusedBits;
        // For the same packed value of 3, bits 1 to 15 hold 3 shifted right by one, which is 1, so
        // Unused is 1.
        bits.GetBits(out unusedBits, 1, 15);
        Unused = new BitField(unusedBits);
        Reserved = new BitField(reader);
    }
    /// <inheritdoc />
    public override void Render(RecordStreamWriter writer)
    {
        // The offset is recorded before the first write, so it points at the start of RecordType.
        base.SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        FrtHeader.Render(writer);
        writer.Write(Offset);
        writer.Write(ValueAt);
        // Starting from zero leaves no stray bits besides the two parts set below.
        BitField bits = new BitField(0);
        // Putting the flag back into bit 0 and Unused into bits 1 to 15 reverses ReadBody: a flag
        // of 1 and Unused of 1 rebuild the packed value 3.
        bits.SetBits(AutoCategoryLabel.a().Value, 0, 1);
        bits.SetBits((uint)Unused.Value().Value, 1, 15);
        writer.Write(bits);
        writer.Write(Reserved);
    }
    /// <summary>
    /// sets the recordtype for serialization.
    /// </summary>
    private void AccessRecordType(object value) => RecordType = (BitField)value;
    private object AccessRecordType() => RecordType;
    /// <summary>
    /// sets the recordsize for serialization.
    /// </summary>
    private void AccessRecordSize(object value) => RecordSize = (BitField)value;
    private object AccessRecordSize() => RecordSize;
    private void AccessFrtHeader(object value) => this.FrtHeader = (FrtHeader)value;
    private object AccessFrtHeader() => this.FrtHeader;
    private void AccessOffset(object value) => this.Offset = (BitField)value;
    private object AccessOffset() => this.Offset;
    private void AccessValueAt(object value) => this.ValueAt = (BitField)value;
    private object AccessValueAt() => this.ValueAt;
    private void AccessAutoCategoryLabel(object value) => this.AutoCategoryLabel = (BitFlag)value;
    private object AccessAutoCategoryLabel() => this.AutoCategoryLabel;
    private void AccessUnused(object value) => this.Unused = (BitField)value;
    private object AccessUnused() => this.Unused;
    private void AccessReserved(object value) => this.Reserved = (BitField)value;
    private object AccessReserved() => this.Reserved;
}
