/// <summary>
/// Holds one sort record of a BIFF stream and converts it between the byte stream and typed fields.
/// DefineFields registers a descriptor per field, pairing a name, id, type and, for the packed
/// flags, a bit width with private setter and getter delegates, so generic code can read and assign
/// fields by descriptor. ReadFields consumes the record type, size and header, then one 32-bit word
/// whose ten bit ranges become separate flag fields, then the id and the title. WriteFields repacks
/// the same ranges into a fresh word and emits the parts in the same order, so offsets and widths
/// in the two methods must stay identical.
/// </summary>
internal class SortRecord : BiffRecordSpecification
{
    /// <summary>
    /// Read right after the record type and size; it renders itself rather than being written as a
    /// plain value.
    /// </summary>
    [FieldId(2UL)]
    public FrtHeader refHeader;
    /// <summary>
    /// These flag fields down to reserved3 are slices of one 32-bit word, and FieldPosition gives
    /// each slice's width in bits, matching ReadFields and WriteFields (1+1+1+8+1+1+1+2+1+15 = 32).
    /// </summary>
    [FieldPosition(1u), FieldOrder(4u), FieldId(3uL)]
    public BitFlag fUserIns;
    [FieldPosition(1u), FieldId(4uL)]
    public BitFlag fFillDown;
    [FieldPosition(1u), FieldId(5uL)]
    public BitFlag fSortDes;
    /// <summary>
    /// Eight bits wide (bits 3 through 10), so it holds 0 to 255 despite its flag type.
    /// </summary>
    [FieldPosition(8u), FieldId(6uL)]
    public BitFlag iSortKey;
    [FieldPosition(1u), FieldId(7uL)]
    public BitFlag fRowNums;
    [FieldPosition(1u), FieldId(8uL)]
    public BitFlag reserved1;
    [FieldPosition(1u), FieldId(9uL)]
    public BitFlag fSorted;
    [FieldPosition(2u), FieldId(10uL)]
    public BitFlag reserved2;
    [FieldPosition(1u), FieldId(11uL)]
    public BitFlag fClipped;
    /// <summary>
    /// The last 15 bits (17 through 31); it is a BitField built from a ushort because 15 bits do
    /// not fit in a byte.
    /// </summary>
    [FieldPosition(15u), FieldId(12uL)]
    public BitField reserved3;
    /// <summary>
    /// Read and written as a 32-bit value directly after the flag word.
    /// </summary>
    [FieldId(13uL)]
    public UInt32Field idField;
    [FieldMarker, FieldId(14uL)]
    public UInt32Field idList;
    /// <summary>
    /// Last part of the record; it is read and rendered through its own type.
    /// </summary>
    [FieldId(15uL)]
    public VariableString rgbTitle;
    public SortRecord()
    {
        return;
    }

    /// <summary>
    /// Hands the reader to the base constructor; this body adds no parsing of its own.
    /// </summary>
    public SortRecord(RecordReader A_0)
        : base(A_0)
    {
        return;
    }

    public override void DefineFields()
    {
        // Sixteen slots: record type and size take ids 0 and 1, then the declared fields follow in
        // order, each index equal to the id passed in.
        FieldDescriptor[] fields = new FieldDescriptor[16];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", (int?)0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", (int?)1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("refHeader", "refHeader", (int?)2, typeof(FrtHeader), new NotifyEventHandler(this.SetRefHeader), new ComputeDelegate(this.GetRefHeader));
        // Index4 gives the slice width for packed fields, here one bit; only this descriptor also
        // passes an ErrorCode.
        fields[3] = new FieldDescriptor("fUserIns", "fUserIns", (int?)3, typeof(BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.f), new NotifyEventHandler(this.SetUserIns), new ComputeDelegate(this.GetUserIns));
        fields[4] = new FieldDescriptor("fFillDown", "fFillDown", (int?)4, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetFillDown), new ComputeDelegate(this.GetFillDown));
        fields[5] = new FieldDescriptor("fSortDes", "fSortDes", (int?)5, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetSortDes), new ComputeDelegate(this.GetSortDes));
        // Index4.Eight matches the 8-bit width used by GetBits and SetBits for the sort key;
        // changing one without the others misdescribes the layout.
        fields[6] = new FieldDescriptor("iSortKey", "iSortKey", (int?)6, typeof(BitFlag), new Index4?(Index4.Eight), new NotifyEventHandler(this.SetSortKey), new ComputeDelegate(this.GetSortKey));
        fields[7] = new FieldDescriptor("fRowNums", "fRowNums", (int?)7, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetRowNums), new ComputeDelegate(this.GetRowNums));
        fields[8] = new FieldDescriptor("reserved1", "reserved1", (int?)8, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetReserved1), new ComputeDelegate(this.GetReserved1));
        fields[9] = new FieldDescriptor("fSorted", "fSorted", (int?)9, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetSorted), new ComputeDelegate(this.GetSorted));
        fields[10] = new FieldDescriptor("reserved2", "reserved2", (int?)10, typeof(BitFlag), new Index4?(Index4.Two), new NotifyEventHandler(this.SetReserved2), new ComputeDelegate(this.GetReserved2));
        fields[11] = new FieldDescriptor("fClipped", "fClipped", (int?)11, typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.SetClipped), new ComputeDelegate(this.GetClipped));
        // Typed as BitField, not BitFlag, matching the declaration that the accessor casts rely
        // on.
        fields[12] = new FieldDescriptor("reserved3", "reserved3", (int?)12, typeof(BitField), new Index4?(Index4.Fifteen), new NotifyEventHandler(this.SetReserved3), new ComputeDelegate(this.GetReserved3));
        fields[13] = new FieldDescriptor("idField", "idField", (int?)13, typeof(UInt32Field), new NotifyEventHandler(this.SetIdField), new ComputeDelegate(this.GetIdField));
        fields[14] = new FieldDescriptor("idList", "idList", (int?)14, typeof(UInt32Field), new NotifyEventHandler(this.SetIdList), new ComputeDelegate(this.GetIdList));
        fields[15] = new FieldDescriptor("rgbTitle", "rgbTitle", (int?)15, typeof(VariableString), new NotifyEventHandler(this.SetTitle), new ComputeDelegate(this.GetTitle));
        // Registers the whole array at once, after every slot is filled.
        this.SetAnnotations(fields);
        return;
    }

    public override void ReadFields(RecordReader A_0)
    {
        // This is stream order: type, size, header, flag word, id, title; reading out of order
        // would misalign every later part.
        this.RecordType = new BitField(A_0);
        this.RecordSize = new BitField(A_0);
        this.refHeader = new FrtHeader(A_0);
        // One 32-bit read supplies all ten packed fields; each GetBits call takes a start bit and
        // a bit count. For example, a word of 0x2005 sets bits 0, 2 and 13, giving fUserIns = 1,
        // fSortDes = 1, fSorted = 1 and every other slice 0.
        UInt32Field flags = new UInt32Field(A_0);
        byte userIns;
        flags.GetBits(out userIns, 0, 1);
        this.fUserIns = new BitFlag(new byte?(userIns));
        byte fillDown;
        flags.GetBits(out fillDown, 1, 1);
        this.fFillDown = new BitFlag(new byte?(fillDown));
        byte sortDes;
        flags.GetBits(out sortDes, 2, 1);
        this.fSortDes = new BitFlag(new byte?(sortDes));
        byte sortKey;
        // Bits 3 to 10 form the key; a word of 0x28 (5 shifted left by 3) yields iSortKey = 5.
        flags.GetBits(out sortKey, 3, 8);
        this.iSortKey = new BitFlag(new byte?(sortKey));
        byte rowNums;
        flags.GetBits(out rowNums, 11, 1);
        this.fRowNums = new BitFlag(new byte?(rowNums));
        byte firstReserved;
        flags.GetBits(out firstReserved, 12, 1);
        this.reserved1 = new BitFlag(new byte?(firstReserved));
        byte sorted;
        flags.GetBits(out sorted, 13, 1);
        this.fSorted = new BitFlag(new byte?(sorted));
        byte secondReserved;
        // A two-bit slice, bits 14 and 15, so this flag can hold 0 to 3.
        flags.GetBits(out secondReserved, 14, 2);
        this.reserved2 = new BitFlag(new byte?(secondReserved));
        byte clipped;
        flags.GetBits(out clipped, 16, 1);
        this.fClipped = new BitFlag(new byte?(clipped));
        ushort thirdReserved;
        // The 15-bit slice needs a ushort, since a byte holds only 8 bits.
        flags.GetBits(out thirdReserved, 17, 15);
        this.reserved3 = new BitField(thirdReserved);
        // Reading resumes from the stream after the flag word.
        this.idField = new UInt32Field(A_0);
        this.rgbTitle = new VariableString(A_0);
        return;
    }

    public override void WriteFields(RecordStreamWriter A_0)
    {
        // Same order as ReadFields, so a record read and then written puts these parts back at
        // matching positions.
        A_0.Write(this.RecordType);
        A_0.Write(this.RecordSize);
        this.refHeader.Render(A_0);
        // Starts from zero so bits not set below stay clear; each SetBits uses the start and width
        // of the matching GetBits in ReadFields.
        UInt32Field flags = new UInt32Field(0u);
        flags.SetBits(this.fUserIns.Value().Value, 0, 1);
        flags.SetBits(this.fFillDown.Value().Value, 1, 1);
        flags.SetBits(this.fSortDes.Value().Value, 2, 1);
        // A key of 5 lands here as 0x28 in the word.
        flags.SetBits(this.iSortKey.Value().Value, 3, 8);
        flags.SetBits(this.fRowNums.Value().Value, 11, 1);
        flags.SetBits(this.reserved1.Value().Value, 12, 1);
        flags.SetBits(this.fSorted.Value().Value, 13, 1);
        flags.SetBits(this.reserved2.Value().Value, 14, 2);
        flags.SetBits(this.fClipped.Value().Value, 16, 1);
        // Widened to uint for the SetBits call covering bits 17 to 31.
        flags.SetBits((uint)this.reserved3.Value().Value, 17, 15);
        // Written only after all ten slices are packed into the word.
        A_0.Write(flags);
        A_0.Write(this.idField);
        // The title renders itself onto the writer, as the header did, and ends the output.
        this.rgbTitle.Render(A_0);
        return;
    }

    /// <summary>
    /// Each Set method casts the incoming object to its field's declared type and stores it; a
    /// value of another type makes the cast throw InvalidCastException. Each Get method returns the
    /// stored field as object, and DefineFields wires both into the descriptor with the same id.
    /// </summary>
    private void SetRecordType(object A_0)
    {
        this.RecordType = (BitField)A_0;
        return;
    }

    private object GetRecordType()
    {
        return this.RecordType;
    }

    private void SetRecordSize(object A_0)
    {
        this.RecordSize = (BitField)A_0;
        return;
    }

    private object GetRecordSize()
    {
        return this.RecordSize;
    }

    private void SetRefHeader(object A_0)
    {
        this.refHeader = (FrtHeader)A_0;
        return;
    }

    private object GetRefHeader()
    {
        return this.refHeader;
    }

    private void SetUserIns(object A_0)
    {
        this.fUserIns = (BitFlag)A_0;
        return;
    }

    private object GetUserIns()
    {
        return this.fUserIns;
    }

    private void SetFillDown(object A_0)
    {
        this.fFillDown = (BitFlag)A_0;
        return;
    }

    private object GetFillDown()
    {
        return this.fFillDown;
    }

    private void SetSortDes(object A_0)
    {
        this.fSortDes = (BitFlag)A_0;
        return;
    }

    private object GetSortDes()
    {
        return this.fSortDes;
    }

    /// <summary>
    /// Accessors for id 6; the stored flag carries the full 8-bit key, not a single bit.
    /// </summary>
    private void SetSortKey(object A_0)
    {
        this.iSortKey = (BitFlag)A_0;
        return;
    }

    private object GetSortKey()
    {
        return this.iSortKey;
    }

    private void SetRowNums(object A_0)
    {
        this.fRowNums = (BitFlag)A_0;
        return;
    }

    private object GetRowNums()
    {
        return this.fRowNums;
    }

    private void SetReserved1(object A_0)
    {
        this.reserved1 = (BitFlag)A_0;
        return;
    }

    private object GetReserved1()
    {
        return this.reserved1;
    }

    private void SetSorted(object A_0)
    {
        this.fSorted = (BitFlag)A_0;
        return;
    }

    private object GetSorted()
    {
        return this.fSorted;
    }

    private void SetReserved2(object A_0)
    {
        this.reserved2 = (BitFlag)A_0;
        return;
    }

    private object GetReserved2()
    {
        return this.reserved2;
    }

    private void SetClipped(object A_0)
    {
        this.fClipped = (BitFlag)A_0;
        return;
    }

    private object GetClipped()
    {
        return this.fClipped;
    }

    /// <summary>
    /// Casts to BitField, not BitFlag, since reserved3 is declared as BitField; passing a BitFlag
    /// here throws.
    /// </summary>
    private void SetReserved3(object A_0)
    {
        this.reserved3 = (BitField)A_0;
        return;
    }

    private object GetReserved3()
    {
        return this.reserved3;
    }

    private void SetIdField(object A_0)
    {
        this.idField = (UInt32Field)A_0;
        return;
    }

    private object GetIdField()
    {
        return this.idField;
    }

    /// <summary>
    /// Setter for id 14, the field marked with FieldMarker.
    /// </summary>
    private void SetIdList(object A_0)
    {
        this.idList = (UInt32Field)A_0;
        return;
    }

    private object GetIdList()
    {
        return this.idList;
    }

    private void SetTitle(object A_0)
    {
        this.rgbTitle = (VariableString)A_0;
        return;
    }

    /// <summary>
    /// Getter for id 15, the last descriptor in DefineFields.
    /// </summary>
    private object GetTitle()
    {
        return this.rgbTitle;
    }
}
