/// <summary>
/// Reads and writes one binary record: a type and size header, two BitField values, a 16-bit word
/// packing twelve one-bit flags and a four-bit reserved group, a ShortValue, a name length and an
/// optional fixed-length name. InitializeDefaults registers one FieldDescriptor per field, pairing
/// ids 0 to 19 with private setter and getter delegates, so the base class can reach each field
/// through its descriptor. ReadBody consumes the stream in the same order that Render writes it, so
/// a record that is read and then rendered keeps its field layout. The name is only read or written
/// when the length field allows it.
/// </summary>
internal class DataFieldRecord : BiffRecordSpecification
{
    /// <summary>
    /// FieldId values 2 to 19 equal the indexes given to the matching descriptors in
    /// InitializeDefaults, and ids 0 and 1 are taken by RecordType and RecordSize, so a new field
    /// needs the same id in both places.
    /// </summary>
    [FieldId(2)]
    public BitField Sxaxis;
    [FieldId(3)]
    public BitField CSub;
    /// <summary>
    /// FDefault is the first of the flags that ReadBody and Render pack into a single word.
    /// FieldPosition(1) matches the one-bit width each flag gets there, and FieldOrder(2) appears
    /// only on this first flag of the group.
    /// </summary>
    [FieldId(4)]
    [FieldPosition(1)]
    [FieldOrder(2)]
    public BitFlag FDefault;
    [FieldId(5)]
    [FieldPosition(1)]
    public BitFlag FSum;
    [FieldId(6)]
    [FieldPosition(1)]
    public BitFlag FCounta;
    [FieldId(7)]
    [FieldPosition(1)]
    public BitFlag FAverage;
    [FieldId(8)]
    [FieldPosition(1)]
    public BitFlag FMax;
    [FieldId(9)]
    [FieldPosition(1)]
    public BitFlag FMin;
    [FieldId(10)]
    [FieldPosition(1)]
    public BitFlag FProduct;
    [FieldId(11)]
    [FieldPosition(1)]
    public BitFlag FCount;
    [FieldId(12)]
    [FieldPosition(1)]
    public BitFlag FStdev;
    [FieldId(13)]
    [FieldPosition(1)]
    public BitFlag FStdevp;
    [FieldId(14)]
    [FieldPosition(1)]
    public BitFlag FVariance;
    [FieldId(15)]
    [FieldPosition(1)]
    public BitFlag FVariancep;
    /// <summary>
    /// Reserved covers four bits, 12 through 15, as FieldPosition(4) and Index4.Four in its
    /// descriptor state, so together with the twelve flags it fills all 16 bits of the word.
    /// </summary>
    [FieldId(16)]
    [FieldPosition(4)]
    public BitFlag Reserved;
    [FieldId(17)]
    public ShortValue ICItm;
    /// <summary>
    /// CchName is the length of StName. It is a BitField here, so its value is read as an unsigned
    /// ushort, unlike the signed ShortValue length in PivotItemRecord.
    /// </summary>
    [FieldId(18)]
    public BitField CchName;
    /// <summary>
    /// StName is not assigned when ReadBody skips the name, so it can be null, and Render checks
    /// for that before writing it.
    /// </summary>
    [FieldId(19)]
    public FixedString StName;
    /// <summary>
    /// A record built with this constructor has no flag values yet, and every flag plus Reserved
    /// must be assigned before Render can pack them.
    /// </summary>
    public DataFieldRecord()
    {
    }

    public DataFieldRecord(RecordReader stream)
        : base(stream)
    {
    }

    /// <summary>
    /// The table gives each field its name twice, its id, its value type, a bit width (Index4) for
    /// the packed flags, and the setter and getter delegates. The ids must stay equal to the
    /// FieldId attributes, and the widths must stay equal to those used by GetBits and SetBits.
    /// </summary>
    public override void InitializeDefaults()
    {
        var fs = new FieldDescriptor[]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize)),
            new FieldDescriptor("sxaxis", "sxaxis", 2, typeof(BitField), new NotifyEventHandler(this.SetSxaxis), new ComputeDelegate(this.GetSxaxis)),
            new FieldDescriptor("cSub", "cSub", 3, typeof(BitField), new NotifyEventHandler(this.SetCSub), new ComputeDelegate(this.GetCSub)),
            new FieldDescriptor("fDefault", "fDefault", 4, typeof(BitFlag), Index4.One, ErrorCode.Low, new NotifyEventHandler(this.SetFDefault), new ComputeDelegate(this.GetFDefault)),
            new FieldDescriptor("fSum", "fSum", 5, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFSum), new ComputeDelegate(this.GetFSum)),
            new FieldDescriptor("fCounta", "fCounta", 6, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFCounta), new ComputeDelegate(this.GetFCounta)),
            new FieldDescriptor("fAverage", "fAverage", 7, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFAverage), new ComputeDelegate(this.GetFAverage)),
            new FieldDescriptor("fMax", "fMax", 8, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFMax), new ComputeDelegate(this.GetFMax)),
            new FieldDescriptor("fMin", "fMin", 9, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFMin), new ComputeDelegate(this.GetFMin)),
            new FieldDescriptor("fProduct", "fProduct", 10, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFProduct), new ComputeDelegate(this.GetFProduct)),
            new FieldDescriptor("fCount", "fCount", 11, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFCount), new ComputeDelegate(this.GetFCount)),
            new FieldDescriptor("fStdev", "fStdev", 12, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFStdev), new ComputeDelegate(this.GetFStdev)),
            new FieldDescriptor("fStdevp", "fStdevp", 13, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFStdevp), new ComputeDelegate(this.GetFStdevp)),
            new FieldDescriptor("fVariance", "fVariance", 14, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFVariance), new ComputeDelegate(this.GetFVariance)),
            new FieldDescriptor("fVariancep", "fVariancep", 15, typeof(BitFlag), Index4.One, new NotifyEventHandler(this.SetFVariancep), new ComputeDelegate(this.GetFVariancep)),
            new FieldDescriptor("reserved", "reserved", 16, typeof(BitFlag), Index4.Four, new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved)),
            new FieldDescriptor("cItm", "cItm", 17, typeof(ShortValue), new NotifyEventHandler(this.SetCItm), new ComputeDelegate(this.GetCItm)),
            new FieldDescriptor("cchName", "cchName", 18, typeof(BitField), new NotifyEventHandler(this.SetCchName), new ComputeDelegate(this.GetCchName)),
            new FieldDescriptor("stName", "stName", 19, typeof(FixedString), new NotifyEventHandler(this.SetStName), new ComputeDelegate(this.GetStName)),
        };

        this.SetAnnotations(fs);
    }

    /// <summary>
    /// The order of reads fixes the byte layout. Header, Sxaxis, CSub, flag word, ICItm, CchName
    /// and then the name must stay in step with Render.
    /// </summary>
    public override void ReadBody(RecordReader stream)
    {
        RecordType = new BitField(stream);
        RecordSize = new BitField(stream);

        this.Sxaxis = new BitField(stream);

        this.CSub = new BitField(stream);

        {
            // All flag bits arrive as one BitField that is read from the stream once and then
            // sliced, so the flags cost a single read rather than one read each.
            BitField bbf = new BitField(stream);

            byte value;
            // Each GetBits call takes a bit offset and a bit count. For example, if only bits 1
            // and 12 are set, FSum and Reserved each get 1 and every other flag gets 0.
            bbf.GetBits(out value, 0, 1);
            this.FDefault = new BitFlag((byte?)value);
            bbf.GetBits(out value, 1, 1);
            this.FSum = new BitFlag((byte?)value);
            bbf.GetBits(out value, 2, 1);
            this.FCounta = new BitFlag((byte?)value);
            bbf.GetBits(out value, 3, 1);
            this.FAverage = new BitFlag((byte?)value);
            bbf.GetBits(out value, 4, 1);
            this.FMax = new BitFlag((byte?)value);
            bbf.GetBits(out value, 5, 1);
            this.FMin = new BitFlag((byte?)value);
            bbf.GetBits(out value, 6, 1);
            this.FProduct = new BitFlag((byte?)value);
            bbf.GetBits(out value, 7, 1);
            this.FCount = new BitFlag((byte?)value);
            bbf.GetBits(out value, 8, 1);
            this.FStdev = new BitFlag((byte?)value);
            bbf.GetBits(out value, 9, 1);
            this.FStdevp = new BitFlag((byte?)value);
            bbf.GetBits(out value, 10, 1);
            this.FVariance = new BitFlag((byte?)value);
            bbf.GetBits(out value, 11, 1);
            this.FVariancep = new BitFlag((byte?)value);
            // Four bits fit in the byte, so Reserved holds a value from 0 to 15.
            bbf.GetBits(out value, 12, 4);
            this.Reserved = new BitFlag((byte?)value);
        }

        this.ICItm = new ShortValue(stream);

        // CchName has to be read before the name, because its value decides how many characters
        // the FixedString takes.
        this.CchName = new BitField(stream);

        // Here the name length is read as an unsigned BitField, so zero, the all-ones 'no name'
        // marker or a missing value skips the name.
        ushort? cch = this.CchName.Value();
        // For a length of 5, a FixedString of 5 is read. For 0, 0xFFFF or no value, nothing more
        // is consumed and StName keeps its previous value.
        if (cch.HasValue && cch.Value > 0 && cch.Value != 0xFFFF)
            this.StName = new FixedString(stream, (ulong)cch.Value);
    }

    /// <summary>
    /// The writes follow the same sequence as ReadBody, so output rendered from a read record lines
    /// up field for field with its input.
    /// </summary>
    public override void Render(RecordStreamWriter stream)
    {
        stream.Write(this.RecordType);
        stream.Write(this.RecordSize);

        stream.Write(this.Sxaxis);

        stream.Write(this.CSub);

        {
            // The word starts at zero, and each SetBits call places one field at the same offset
            // and width that ReadBody used to extract it.
            BitField bbf = new BitField(0);

            // Value().Value throws if a flag holds no value, so each of the twelve flags and
            // Reserved must be set before rendering.
            bbf.SetBits(this.FDefault.Value().Value, 0, 1);
            bbf.SetBits(this.FSum.Value().Value, 1, 1);
            bbf.SetBits(this.FCounta.Value().Value, 2, 1);
            bbf.SetBits(this.FAverage.Value().Value, 3, 1);
            bbf.SetBits(this.FMax.Value().Value, 4, 1);
            bbf.SetBits(this.FMin.Value().Value, 5, 1);
            bbf.SetBits(this.FProduct.Value().Value, 6, 1);
            bbf.SetBits(this.FCount.Value().Value, 7, 1);
            bbf.SetBits(this.FStdev.Value().Value, 8, 1);
            bbf.SetBits(this.FStdevp.Value().Value, 9, 1);
            bbf.SetBits(this.FVariance.Value().Value, 10, 1);
            bbf.SetBits(this.FVariancep.Value().Value, 11, 1);
            bbf.SetBits(this.Reserved.Value().Value, 12, 4);

            // The packed word is written as one unit, at the position where ReadBody reads its
            // BitField.
            stream.Write(bbf);
        }

        stream.Write(this.ICItm);

        stream.Write(this.CchName);

        // The length field is written whether or not a name follows. The name's characters are
        // written only when the length is positive and StName has been assigned.
        ushort? cch = this.CchName.Value();
        if (cch.HasValue && cch.Value > 0 && this.StName != null)
            this.StName.Render(stream);
    }

    /// <summary>
    /// These private accessors are reached only through the descriptor delegates. Each setter casts
    /// its argument, so passing a value of another type throws InvalidCastException.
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

    private void SetSxaxis(object value)
    {
        this.Sxaxis = (BitField)value;
    }

    private object GetSxaxis()
    {
        return this.Sxaxis;
    }
    private void SetCSub(object value)
    {
        this.CSub = (BitField)value;
    }

    private object GetCSub()
    {
        return this.CSub;
    }
    private void SetFDefault(object value)
    {
        this.FDefault = (BitFlag)value;
    }

    private object GetFDefault()
    {
        return this.FDefault;
    }
    private void SetFSum(object value)
    {
        this.FSum = (BitFlag)value;
    }

    private object GetFSum()
    {
        return this.FSum;
    }
    private void SetFCounta(object value)
    {
        this.FCounta = (BitFlag)value;
    }

    private object GetFCounta()
    {
        return this.FCounta;
    }
    private void SetFAverage(object value)
    {
        this.FAverage = (BitFlag)value;
    }

    private object GetFAverage()
    {
        return this.FAverage;
    }
    private void SetFMax(object value)
    {
        this.FMax = (BitFlag)value;
    }

    private object GetFMax()
    {
        return this.FMax;
    }
    private void SetFMin(object value)
    {
        this.FMin = (BitFlag)value;
    }

    private object GetFMin()
    {
        return this.FMin;
    }
    private void SetFProduct(object value)
    {
        this.FProduct = (BitFlag)value;
    }

    private object GetFProduct()
    {
        return this.FProduct;
    }
    private void SetFCount(object value)
    {
        this.FCount = (BitFlag)value;
    }

    private object GetFCount()
    {
        return this.FCount;
    }
    private void SetFStdev(object value)
    {
        this.FStdev = (BitFlag)value;
    }

    private object GetFStdev()
    {
        return this.FStdev;
    }
    private void SetFStdevp(object value)
    {
        this.FStdevp = (BitFlag)value;
    }

    private object GetFStdevp()
    {
        return this.FStdevp;
    }
    private void SetFVariance(object value)
    {
        this.FVariance = (BitFlag)value;
    }

    private object GetFVariance()
    {
        return this.FVariance;
    }
    private void SetFVariancep(object value)
    {
        this.FVariancep = (BitFlag)value;
    }

    private object GetFVariancep()
    {
        return this.FVariancep;
    }
    private void SetReserved(object value)
    {
        this.Reserved = (BitFlag)value;
    }

    private object GetReserved()
    {
        return this.Reserved;
    }
    private void SetCItm(object value)
    {
        this.ICItm = (ShortValue)value;
    }

    private object GetCItm()
    {
        return this.ICItm;
    }
    private void SetCchName(object value)
    {
        this.CchName = (BitField)value;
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
