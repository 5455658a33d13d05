/// <summary>
/// Reads and writes one binary record: a type and size header, an item type, a 16-bit word holding
/// five one-bit flags and an eleven-bit reserved group, a cache index, a signed name length and an
/// optional name. InitializeDefaults registers descriptors with ids 0 to 11, each linking a field
/// to its private setter and getter. ReadBody and Render use the same field order and the same bit
/// offsets, so a record that is read and rendered keeps its layout.
/// </summary>
internal class PivotItemRecord : BiffRecordSpecification
{
    [FieldId(2)]
    public ShortValue ItmType;
    /// <summary>
    /// FHidden is the first flag packed into the shared word. Its FieldOrder(2) and its
    /// descriptor's ErrorCode.Low appear only on this flag of the group.
    /// </summary>
    [FieldId(3)]
    [FieldPosition(1)]
    [FieldOrder(2)]
    public BitFlag FHidden;
    [FieldId(4)]
    [FieldPosition(1)]
    public BitFlag FHideDetail;
    [FieldId(5)]
    [FieldPosition(1)]
    public BitFlag Reserved1;
    [FieldId(6)]
    [FieldPosition(1)]
    public BitFlag FFormula;
    [FieldId(7)]
    [FieldPosition(1)]
    public BitFlag FMissing;
    /// <summary>
    /// Reserved2 is a BitField instead of a BitFlag because its eleven bits, from 5 through 15, can
    /// exceed a byte and reach 2047.
    /// </summary>
    [FieldId(8)]
    [FieldPosition(11)]
    public BitField Reserved2;
    [FieldId(9)]
    public ShortValue ICache;
    /// <summary>
    /// CchName is a signed ShortValue, so a negative length is possible and is handled as no name.
    /// </summary>
    [FieldId(10)]
    public ShortValue CchName;
    [FieldId(11)]
    public FixedString StName;
    public PivotItemRecord()
    {
    }

    public PivotItemRecord(RecordReader stream)
        : base(stream)
    {
    }

    /// <summary>
    /// Each descriptor id must match the field's FieldId, and the Index4 widths (One, Eleven) must
    /// match the bit counts that ReadBody and Render use.
    /// </summary>
    public override void InitializeDefaults()
    {
        var fs = new FieldDescriptor[]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("itmType", "itmType", 2, typeof(ShortValue), new NotifyEventHandler(this.SetItmType), new ComputeDelegate(this.GetItmType)),
            new FieldDescriptor("fHidden", "fHidden", 3, typeof(BitFlag), Index4.One, ErrorCode.Low, new NotifyEventHandler(this.SetFHidden), new ComputeDelegate(this.GetFHidden)),
            new FieldDescriptor("fHideDetail", "fHideDetail", 4, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFHideDetail), new ComputeDelegate(this.GetFHideDetail)),
            new FieldDescriptor("reserved1", "reserved1", 5, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetReserved1), new ComputeDelegate(this.GetReserved1)),
            new FieldDescriptor("fFormula", "fFormula", 6, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFFormula), new ComputeDelegate(this.GetFFormula)),
            new FieldDescriptor("fMissing", "fMissing", 7, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFMissing), new ComputeDelegate(this.GetFMissing)),
            new FieldDescriptor("reserved2", "reserved2", 8, typeof(BitField), Index4.Eleven, new NotifyEventHandler(this.SetReserved2), new ComputeDelegate(this.GetReserved2)),
            new FieldDescriptor("iCache", "iCache", 9, typeof(ShortValue), new NotifyEventHandler(this.SetICache), new ComputeDelegate(this.GetICache)),
            new FieldDescriptor("cchName", "cchName", 10, typeof(ShortValue), new NotifyEventHandler(this.SetCchName), new ComputeDelegate(this.GetCchName)),
            new FieldDescriptor("stName", "stName", 11, typeof(FixedString), new NotifyEventHandler(this.SetStName), new ComputeDelegate(this.GetStName)),
        };

        this.SetAnnotations(fs);
    }

    /// <summary>
    /// Header, ItmType, flag word, ICache, CchName and name are consumed in this order, which
    /// Render repeats.
    /// </summary>
    public override void ReadBody(RecordReader stream)
    {
        RecordType = new BitField(stream);
        RecordSize = new BitField(stream);

        this.ItmType = new ShortValue(stream);

        {
            // The five flags and the reserved bits come from one BitField that is read once and
            // then sliced by offset and bit count.
            BitField bbf = new BitField(stream);

            byte value;
            bbf.GetBits(out value, 0, 1);
            this.FHidden = new BitFlag((byte?)value);
            bbf.GetBits(out value, 1, 1);
            this.FHideDetail = new BitFlag((byte?)value);
            bbf.GetBits(out value, 2, 1);
            this.Reserved1 = new BitFlag((byte?)value);
            bbf.GetBits(out value, 3, 1);
            this.FFormula = new BitFlag((byte?)value);
            bbf.GetBits(out value, 4, 1);
            this.FMissing = new BitFlag((byte?)value);
            // The eleven reserved bits go into a ushort, because a byte could not hold values up
            // to 2047.
            ushort reserved;
            bbf.GetBits(out reserved, 5, 11);
            this.Reserved2 = new BitField(reserved);
        }

        this.ICache = new ShortValue(stream);

        this.CchName = new ShortValue(stream);

        // With a length of 4, a FixedString of 4 is read. With 0, a negative value or no value, no
        // name is read and StName keeps its previous value.
        short? cch = this.CchName.Value();
        if (cch.HasValue && cch.Value > 0)
            this.StName = new FixedString(stream, (ulong)cch.Value);
    }

    /// <summary>
    /// The flag word is rebuilt from zero with the offsets ReadBody used, and Value().Value
    /// requires every flag and Reserved2 to hold a value.
    /// </summary>
    public override void Render(RecordStreamWriter stream)
    {
        stream.Write(this.RecordType);
        stream.Write(this.RecordSize);

        stream.Write(this.ItmType);

        {
            BitField bbf = new BitField(0);

            bbf.SetBits(this.FHidden.Value().Value, 0, 1);
            bbf.SetBits(this.FHideDetail.Value().Value, 1, 1);
            bbf.SetBits(this.Reserved1.Value().Value, 2, 1);
            bbf.SetBits(this.FFormula.Value().Value, 3, 1);
            bbf.SetBits(this.FMissing.Value().Value, 4, 1);
            // The reserved value is cast to uint for SetBits, and it occupies bits 5 to 15.
            bbf.SetBits((uint)this.Reserved2.Value().Value, 5, 11);

            stream.Write(bbf);
        }

        stream.Write(this.ICache);

        stream.Write(this.CchName);

        // The length is always written, but the name follows only when the length is positive and
        // StName is not null.
        short? cch = this.CchName.Value();
        if (cch.HasValue && cch.Value > 0 && this.StName != null)
            this.StName.Render(stream);
    }

    /// <summary>
    /// These accessors are called only through the descriptor delegates, and a value of the wrong
    /// type makes the cast throw InvalidCastException.
    /// </summary>
    private void SetRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object GetRecordType()
    {
        return RecordType;
    }
    private void SetRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize()
    {
        return RecordSize;
    }

    private void SetItmType(object value)
    {
        this.ItmType = (ShortValue)value;
    }

    private object GetItmType()
    {
        return this.ItmType;
    }
    private void SetFHidden(object value)
    {
        this.FHidden = (BitFlag)value;
    }

    private object GetFHidden()
    {
        return this.FHidden;
    }
    private void SetFHideDetail(object value)
    {
        this.FHideDetail = (BitFlag)value;
    }

    private object GetFHideDetail()
    {
        return this.FHideDetail;
    }
    private void SetReserved1(object value)
    {
        this.Reserved1 = (BitFlag)value;
    }

    private object GetReserved1()
    {
        return this.Reserved1;
    }
    private void SetFFormula(object value)
    {
        this.FFormula = (BitFlag)value;
    }

    private object GetFFormula()
    {
        return this.FFormula;
    }
    private void SetFMissing(object value)
    {
        this.FMissing = (BitFlag)value;
    }

    private object GetFMissing()
    {
        return this.FMissing;
    }
    private void SetReserved2(object value)
    {
        this.Reserved2 = (BitField)value;
    }

    private object GetReserved2()
    {
        return this.Reserved2;
    }
    private void SetICache(object value)
    {
        this.ICache = (ShortValue)value;
    }

    private object GetICache()
    {
        return this.ICache;
    }
    private void SetCchName(object value)
    {
        this.CchName = (ShortValue)value;
    }

    private object GetCchName()
    {
        return this.CchName;
    }
    private void SetStName(object value)
    {
        this.StName = (FixedString)value;
    }

    private object GetStName()
    {
        return this.StName;
    }
}
