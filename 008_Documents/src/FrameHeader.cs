/*
 * Reads and writes a set of fixed-layout binary records, each class deriving from
 * BiffRecordSpecification. Each class works in three parts. InitializeDefaults registers one
 * FieldDescriptor per field, pairing a name and an index with private setter and getter delegates.
 * ReadBody pulls the fields from a RecordReader in stream order, and Render stores the writer's
 * current offset and emits the same fields in that same order. RecordType and RecordSize come
 * first in every class and are inherited rather than declared here. Several records pack flags and
 * reserved bits into one BitField whose slot widths add up to 16; ReadBody splits it with GetBits
 * and Render rebuilds it with SetBits.
 */
using System;

/// <summary>
/// Record with a WType BitField followed by four UInt32Field values and no bit packing, so each
/// field costs one reader construction and one writer call.
/// </summary>
internal class FrameHeader : BiffRecordSpecification {
    /// <summary>
    /// FieldId numbering starts at 2 because indices 0 and 1 belong to the inherited RecordType and
    /// RecordSize; each FieldId equals the index of the matching descriptor in InitializeDefaults.
    /// </summary>
    [FieldId(2UL)]
    public BitField WType;
    [FieldId(3UL)]
    public UInt32Field Reserved1;
    [FieldId(4UL)]
    public UInt32Field Reserved2;
    [FieldId(5UL)]
    public UInt32Field Reserved3;
    [FieldId(6UL)]
    public UInt32Field Reserved4;

    public FrameHeader() {
    }

    /// <summary>
    /// Passes the reader straight to the base constructor; this class adds no work of its own
    /// there.
    /// </summary>
    public FrameHeader(RecordReader reader) : base(reader) {
    }

    /// <summary>
    /// Builds the descriptor table. The array length is the field count including the two inherited
    /// header fields, and each entry's index (0 to 6 here) equals the FieldId on the matching
    /// member, so both numberings must be changed together when a field is added or moved.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[7];
        // The inherited header fields take indices 0 and 1 in every class in this file; the same
        // argument pattern is used each time.
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        // The descriptor name is the lowercase string "wType", not the member name WType, so
        // lookups by descriptor name must use the lowercase form.
        fields[2] = new FieldDescriptor("wType", "wType", new Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetWType), new ComputeDelegate(this.GetWType));
        fields[3] = new FieldDescriptor("reserved1", "reserved1", new Nullable<int>(3), typeof(UInt32Field), new NotifyEventHandler(this.SetReserved1), new ComputeDelegate(this.GetReserved1));
        fields[4] = new FieldDescriptor("reserved2", "reserved2", new Nullable<int>(4), typeof(UInt32Field), new NotifyEventHandler(this.SetReserved2), new ComputeDelegate(this.GetReserved2));
        fields[5] = new FieldDescriptor("reserved3", "reserved3", new Nullable<int>(5), typeof(UInt32Field), new NotifyEventHandler(this.SetReserved3), new ComputeDelegate(this.GetReserved3));
        fields[6] = new FieldDescriptor("reserved4", "reserved4", new Nullable<int>(6), typeof(UInt32Field), new NotifyEventHandler(this.SetReserved4), new ComputeDelegate(this.GetReserved4));
        // The finished array goes to the base class in one call, after every slot has been filled;
        // an unfilled slot would stay null.
        SetAnnotations(fields);
    }

    /// <summary>
    /// Reads fields in declaration order. This order has to match Render exactly, because nothing
    /// but position tells the fields apart in the stream.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        WType = new BitField(reader);
        Reserved1 = new UInt32Field(reader);
        Reserved2 = new UInt32Field(reader);
        Reserved3 = new UInt32Field(reader);
        Reserved4 = new UInt32Field(reader);
    }

    /// <summary>
    /// Stores the writer's position as this record's offset before anything is written, then emits
    /// the fields in the order ReadBody consumes them.
    /// </summary>
    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(WType);
        writer.Write(Reserved1);
        writer.Write(Reserved2);
        writer.Write(Reserved3);
        writer.Write(Reserved4);
    }

    /// <summary>
    /// Each setter and getter pair is reached through the delegates registered in
    /// InitializeDefaults. Each setter casts the incoming object to the field's declared type, so a
    /// value of another type fails the cast.
    /// </summary>
    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetWType(object value) {
        WType = (BitField)value;
    }

    private object GetWType() {
        return WType;
    }

    private void SetReserved1(object value) {
        Reserved1 = (UInt32Field)value;
    }

    private object GetReserved1() {
        return Reserved1;
    }

    private void SetReserved2(object value) {
        Reserved2 = (UInt32Field)value;
    }

    private object GetReserved2() {
        return Reserved2;
    }

    private void SetReserved3(object value) {
        Reserved3 = (UInt32Field)value;
    }

    private object GetReserved3() {
        return Reserved3;
    }

    private void SetReserved4(object value) {
        Reserved4 = (UInt32Field)value;
    }

    private object GetReserved4() {
        return Reserved4;
    }
}

/// <summary>
/// Record with three ShortValue fields followed by one packed BitField. It holds three 1-bit flags
/// at offsets 0, 1 and 2 and a 13-bit reserved slot at offset 3, which together fill 16 bits
/// (1+1+1+13).
/// </summary>
internal class CategoryAxisRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    public ShortValue CatCross;
    [FieldId(3UL)]
    public ShortValue CatLabel;
    [FieldId(4UL)]
    public ShortValue CatMark;
    /// <summary>
    /// FieldOrder(2u) appears only on FBetween, the first member of the packed word. FieldPosition
    /// gives each packed member's bit width, matching the widths passed to GetBits and SetBits.
    /// </summary>
    [FieldId(5UL)]
    [FieldOrder(2u)]
    [FieldPosition(1u)]
    public BitFlag FBetween;
    [FieldPosition(1u)]
    [FieldId(6UL)]
    public BitFlag FMaxCross;
    [FieldId(7UL)]
    [FieldPosition(1u)]
    public BitFlag FReverse;
    /// <summary>
    /// Reserved keeps the 13 leftover bits as a number. Render packs that value back in, so
    /// whatever bits arrived in the slot are reproduced on output.
    /// </summary>
    [FieldPosition(13u)]
    [FieldId(8UL)]
    public BitField Reserved;

    public CategoryAxisRecord() {
    }

    public CategoryAxisRecord(RecordReader reader) : base(reader) {
    }

    /// <summary>
    /// Nine descriptors: the two header fields, three ShortValues, three flags and the reserved
    /// slot, indexed 0 to 8 to match the FieldId attributes.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[9];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("catCross", "catCross", new Nullable<int>(2), typeof(ShortValue), new NotifyEventHandler(this.SetCatCross), new ComputeDelegate(this.GetCatCross));
        fields[3] = new FieldDescriptor("catLabel", "catLabel", new Nullable<int>(3), typeof(ShortValue), new NotifyEventHandler(this.SetCatLabel), new ComputeDelegate(this.GetCatLabel));
        fields[4] = new FieldDescriptor("catMark", "catMark", new Nullable<int>(4), typeof(ShortValue), new NotifyEventHandler(this.SetCatMark), new ComputeDelegate(this.GetCatMark));
        // Packed members use a longer descriptor overload with an Index4 argument whose member
        // name mirrors the field's FieldPosition width. The first packed member also gets
        // ErrorCode.d, paralleling its FieldOrder(2u) attribute.
        fields[5] = new FieldDescriptor("fBetween", "fBetween", new Nullable<int>(5), typeof(BitFlag), new Nullable<Index4>(Index4.One), new Nullable<ErrorCode>(ErrorCode.d), new NotifyEventHandler(this.SetFBetween), new ComputeDelegate(this.GetFBetween));
        fields[6] = new FieldDescriptor("fMaxCross", "fMaxCross", new Nullable<int>(6), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFMaxCross), new ComputeDelegate(this.GetFMaxCross));
        fields[7] = new FieldDescriptor("fReverse", "fReverse", new Nullable<int>(7), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFReverse), new ComputeDelegate(this.GetFReverse));
        fields[8] = new FieldDescriptor("reserved", "reserved", new Nullable<int>(8), typeof(BitField), new Nullable<Index4>(Index4.Thirteen), new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved));
        SetAnnotations(fields);
    }

    /// <summary>
    /// The three ShortValues are read one after another; the packed word comes only after CatMark.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        CatCross = new ShortValue(reader);
        CatLabel = new ShortValue(reader);
        CatMark = new ShortValue(reader);
        // Only one BitField is read from the stream for the flags and the reserved slot; all four
        // are derived from it, so the reader advances once for the whole word.
        BitField bits = new BitField(reader);
        byte between;
        // GetBits takes an out target, a start offset and a width. A byte target holds the 1-bit
        // slots.
        bits.GetBits(out between, 0, 1);
        FBetween = new BitFlag(new Nullable<byte>(between));
        byte maxCross;
        bits.GetBits(out maxCross, 1, 1);
        FMaxCross = new BitFlag(new Nullable<byte>(maxCross));
        byte reverse;
        bits.GetBits(out reverse, 2, 1);
        FReverse = new BitFlag(new Nullable<byte>(reverse));
        ushort reserved;
        // The 13-bit slot needs a ushort target because it is wider than a byte. Starting at
        // offset 3, it covers offsets 3 through 15, the rest of the word after the three flags.
        bits.GetBits(out reserved, 3, 13);
        Reserved = new BitField(reserved);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(CatCross);
        writer.Write(CatLabel);
        writer.Write(CatMark);
        // The word starts at 0 and each slot is then set in turn. The four slots cover offsets 0
        // to 15 without overlap, so every bit is set exactly once.
        BitField bits = new BitField(0);
        bits.SetBits(FBetween.a().Value, 0, 1);
        bits.SetBits(FMaxCross.a().Value, 1, 1);
        bits.SetBits(FReverse.a().Value, 2, 1);
        // Reserved.Value().Value unwraps the stored number, which is cast to uint to feed the
        // 13-bit slot at offset 3.
        bits.SetBits((uint)Reserved.Value().Value, 3, 13);
        // The rebuilt word is written where ReadBody read the packed field, right after CatMark,
        // which keeps the round trip aligned.
        writer.Write(bits);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetCatCross(object value) {
        CatCross = (ShortValue)value;
    }

    private object GetCatCross() {
        return CatCross;
    }

    private void SetCatLabel(object value) {
        CatLabel = (ShortValue)value;
    }

    private object GetCatLabel() {
        return CatLabel;
    }

    private void SetCatMark(object value) {
        CatMark = (ShortValue)value;
    }

    private object GetCatMark() {
        return CatMark;
    }

    private void SetFBetween(object value) {
        FBetween = (BitFlag)value;
    }

    private object GetFBetween() {
        return FBetween;
    }

    private void SetFMaxCross(object value) {
        FMaxCross = (BitFlag)value;
    }

    private object GetFMaxCross() {
        return FMaxCross;
    }

    private void SetFReverse(object value) {
        FReverse = (BitFlag)value;
    }

    private object GetFReverse() {
        return FReverse;
    }

    private void SetReserved(object value) {
        Reserved = (BitField)value;
    }

    private object GetReserved() {
        return Reserved;
    }
}

/// <summary>
/// Record with a single ObjectId BitField after the two header fields, read and written without
/// packing.
/// </summary>
internal class ObjectIdRecord2 : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField ObjectId;

    public ObjectIdRecord2() {
    }

    public ObjectIdRecord2(RecordReader reader) : base(reader) {
    }

    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[3];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        // The descriptor name is "id" while the member is ObjectId; name-based lookups must use
        // "id", and the delegates still target ObjectId.
        fields[2] = new FieldDescriptor("id", "id", new Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetObjectId), new ComputeDelegate(this.GetObjectId));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        ObjectId = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(ObjectId);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetObjectId(object value) {
        ObjectId = (BitField)value;
    }

    private object GetObjectId() {
        return ObjectId;
    }
}

/// <summary>
/// Record carrying an Iax BitField followed by a fixed-length ByteArrayValue. Unlike the other
/// classes here, its ReadBody stores both an offset and a size itself.
/// </summary>
internal class AxisIndexRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField Iax;
    /// <summary>
    /// Padding carries FieldMarker and FieldFlags(16UL), which no other member in this file has.
    /// </summary>
    [FieldId(3UL)]
    [FieldMarker]
    [FieldFlags(16UL)]
    public ByteArrayValue Padding;

    public AxisIndexRecord() {
    }

    public AxisIndexRecord(RecordReader reader) : base(reader) {
    }

    /// <summary>
    /// Brackets the read with reader.i(). SetOffset stores its value before the first field, and
    /// SetSize stores the difference after the last, so the recorded size is whatever these fields
    /// actually consumed.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        SetOffset(reader.i());
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        Iax = new BitField(reader);
        // Reads a fixed 16 bytes; RecordSize is not consulted to choose this length.
        Padding = new ByteArrayValue(reader, 16ul);
        // Size is reader.i() minus the stored offset. For example, if the offset was 100 and
        // reader.i() now gives 122, the size set is 22.
        SetSize(reader.i() - this.GetOffset());
    }

    /// <summary>
    /// InitializeDefaults sits after ReadBody here, but member order in the class does not affect
    /// behaviour; the descriptor indices 0 to 3 still match the FieldIds.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[4];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("iax", "iax", new Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetIax), new ComputeDelegate(this.GetIax));
        // The padding descriptor uses the longest overload. It leaves Index4 and ErrorCode unset
        // through default(...) and passes FunctionId2.r and false. Its name is "unused" although
        // the member is Padding.
        fields[3] = new FieldDescriptor("unused", "unused", new Nullable<int>(3), typeof(ByteArrayValue), default(Nullable<Index4>), default(Nullable<ErrorCode>), new Nullable<FunctionId2>(FunctionId2.r), false, new NotifyEventHandler(this.SetPadding), new ComputeDelegate(this.GetPadding));
        SetAnnotations(fields);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(Iax);
        // Padding is emitted through WriteRecord, while the other three fields of this class go
        // through Write.
        writer.WriteRecord(Padding);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetIax(object value) {
        Iax = (BitField)value;
    }

    private object GetIax() {
        return Iax;
    }

    private void SetPadding(object value) {
        Padding = (ByteArrayValue)value;
    }

    private object GetPadding() {
        return Padding;
    }
}

/// <summary>
/// Record made of one packed BitField and then a separate Unused BitField. The packed word holds
/// two 1-bit flags at offsets 0 and 1 and a 14-bit reserved slot at offset 2, giving 1+1+14 = 16.
/// </summary>
internal class AxisLabelRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    [FieldOrder(2u)]
    [FieldPosition(1u)]
    public BitFlag FRdrAxLab;
    /// <summary>
    /// FHasShadow has FieldPosition but no FieldOrder; in this class only FRdrAxLab, the first
    /// packed member, carries FieldOrder(2u).
    /// </summary>
    [FieldId(3UL)]
    [FieldPosition(1u)]
    public BitFlag FHasShadow;
    [FieldId(4UL)]
    [FieldPosition(14u)]
    public BitField Reserved;
    /// <summary>
    /// Unused is a whole stream field read after the packed word, not one of its slots, so it has
    /// no FieldPosition.
    /// </summary>
    [FieldId(5UL)]
    public BitField Unused;

    public AxisLabelRecord() {
    }

    public AxisLabelRecord(RecordReader reader) : base(reader) {
    }

    /// <summary>
    /// Six descriptors, indexed 0 to 5 in step with the FieldIds. The packed members use the Index4
    /// overload, and only FRdrAxLab adds ErrorCode.d.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[6];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("fRdrAxLab", "fRdrAxLab", new Nullable<int>(2), typeof(BitFlag), new Nullable<Index4>(Index4.One), new Nullable<ErrorCode>(ErrorCode.d), new NotifyEventHandler(this.SetFRdrAxLab), new ComputeDelegate(this.GetFRdrAxLab));
        fields[3] = new FieldDescriptor("fHasShadow", "fHasShadow", new Nullable<int>(3), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFHasShadow), new ComputeDelegate(this.GetFHasShadow));
        fields[4] = new FieldDescriptor("reserved", "reserved", new Nullable<int>(4), typeof(BitField), new Nullable<Index4>(Index4.Fourteen), new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved));
        fields[5] = new FieldDescriptor("unused", "unused", new Nullable<int>(5), typeof(BitField), new NotifyEventHandler(this.SetUnused), new ComputeDelegate(this.GetUnused));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // The packed word is the first body field here, read straight after the header.
        BitField bits = new BitField(reader);
        byte rdrAxLab;
        bits.GetBits(out rdrAxLab, 0, 1);
        FRdrAxLab = new BitFlag(new Nullable<byte>(rdrAxLab));
        byte hasShadow;
        bits.GetBits(out hasShadow, 1, 1);
        FHasShadow = new BitFlag(new Nullable<byte>(hasShadow));
        ushort reserved;
        // The 14 bits from offset 2 reach offset 15, so the three slots cover the word without
        // gaps; a ushort target is needed because 14 bits exceed a byte.
        bits.GetBits(out reserved, 2, 14);
        Reserved = new BitField(reserved);
        // Read last because it follows the packed word in the stream; Render writes it last for
        // the same reason.
        Unused = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        // A fresh zero word is filled slot by slot. Unused is not packed into it and is written
        // separately afterwards.
        BitField bits = new BitField(0);
        bits.SetBits(FRdrAxLab.a().Value, 0, 1);
        bits.SetBits(FHasShadow.a().Value, 1, 1);
        // The 14-bit reserved value goes back at offset 2, so bits read into Reserved come out in
        // the same place.
        bits.SetBits((uint)Reserved.Value().Value, 2, 14);
        writer.Write(bits);
        writer.Write(Unused);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetFRdrAxLab(object value) {
        FRdrAxLab = (BitFlag)value;
    }

    private object GetFRdrAxLab() {
        return FRdrAxLab;
    }

    private void SetFHasShadow(object value) {
        FHasShadow = (BitFlag)value;
    }

    private object GetFHasShadow() {
        return FHasShadow;
    }

    private void SetReserved(object value) {
        Reserved = (BitField)value;
    }

    private object GetReserved() {
        return Reserved;
    }

    private void SetUnused(object value) {
        Unused = (BitField)value;
    }

    private object GetUnused() {
        return Unused;
    }
}

/// <summary>
/// Record with a single ShortValue, PcGap, after the header fields, read and written without
/// packing.
/// </summary>
internal class PieGapRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    public ShortValue PcGap;

    public PieGapRecord() {
    }

    public PieGapRecord(RecordReader reader) : base(reader) {
    }

    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[3];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        // The descriptor index 2 matches PcGap's FieldId; "pcGap" is the name used for lookups.
        fields[2] = new FieldDescriptor("pcGap", "pcGap", new Nullable<int>(2), typeof(ShortValue), new NotifyEventHandler(this.SetPcGap), new ComputeDelegate(this.GetPcGap));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        PcGap = new ShortValue(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(PcGap);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetPcGap(object value) {
        PcGap = (ShortValue)value;
    }

    private object GetPcGap() {
        return PcGap;
    }
}

/// <summary>
/// Record with PlotType and Unused BitFields, then a packed word, then a DoubleValue scale. The
/// packed word has a 9-bit reserved slot at offset 0, three 1-bit flags at offsets 9, 10 and 11,
/// and a 4-bit slot at offset 12, giving 9+1+1+1+4 = 16.
/// </summary>
internal class Chart3DFormatRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField PlotType;
    [FieldId(3UL)]
    public BitField Unused;
    /// <summary>
    /// This packed word starts with a reserved slot rather than a flag, so FieldOrder(2u) and the
    /// ErrorCode.d descriptor argument sit on Reserved1.
    /// </summary>
    [FieldPosition(9u)]
    [FieldId(4UL)]
    [FieldOrder(2u)]
    public BitField Reserved1;
    [FieldPosition(1u)]
    [FieldId(5UL)]
    public BitFlag FTopBottom;
    [FieldPosition(1u)]
    [FieldId(6UL)]
    public BitFlag FBackFront;
    [FieldPosition(1u)]
    [FieldId(7UL)]
    public BitFlag FSide;
    /// <summary>
    /// Reserved2 spans 4 bits but is typed BitFlag. ReadBody reads it into a byte, and Render feeds
    /// it back through the same path as the 1-bit flags.
    /// </summary>
    [FieldPosition(4u)]
    [FieldId(8UL)]
    public BitFlag Reserved2;
    /// <summary>
    /// NumScale is the only DoubleValue in this file and follows the packed word in the stream.
    /// </summary>
    [FieldId(9UL)]
    public DoubleValue NumScale;

    public Chart3DFormatRecord() {
    }

    public Chart3DFormatRecord(RecordReader reader) : base(reader) {
    }

    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[10];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        // The descriptor name is "ptyp" while the member is PlotType, so name-based lookups must
        // use "ptyp".
        fields[2] = new FieldDescriptor("ptyp", "ptyp", new Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetPlotType), new ComputeDelegate(this.GetPlotType));
        fields[3] = new FieldDescriptor("unused", "unused", new Nullable<int>(3), typeof(BitField), new NotifyEventHandler(this.SetUnused), new ComputeDelegate(this.GetUnused));
        fields[4] = new FieldDescriptor("reserved1", "reserved1", new Nullable<int>(4), typeof(BitField), new Nullable<Index4>(Index4.Nine), new Nullable<ErrorCode>(ErrorCode.d), new NotifyEventHandler(this.SetReserved1), new ComputeDelegate(this.GetReserved1));
        fields[5] = new FieldDescriptor("fTopBottom", "fTopBottom", new Nullable<int>(5), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFTopBottom), new ComputeDelegate(this.GetFTopBottom));
        fields[6] = new FieldDescriptor("fBackFront", "fBackFront", new Nullable<int>(6), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFBackFront), new ComputeDelegate(this.GetFBackFront));
        fields[7] = new FieldDescriptor("fSide", "fSide", new Nullable<int>(7), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFSide), new ComputeDelegate(this.GetFSide));
        fields[8] = new FieldDescriptor("reserved2", "reserved2", new Nullable<int>(8), typeof(BitFlag), new Nullable<Index4>(Index4.Four), new NotifyEventHandler(this.SetReserved2), new ComputeDelegate(this.GetReserved2));
        fields[9] = new FieldDescriptor("numScale", "numScale", new Nullable<int>(9), typeof(DoubleValue), new NotifyEventHandler(this.SetNumScale), new ComputeDelegate(this.GetNumScale));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        PlotType = new BitField(reader);
        Unused = new BitField(reader);
        // One stream read supplies Reserved1, the three flags and Reserved2; unlike the other
        // packed records, two whole BitFields come before it.
        BitField bits = new BitField(reader);
        ushort reserved1;
        // Reserved1 needs a ushort target because 9 bits exceed a byte; its slot covers offsets 0
        // through 8.
        bits.GetBits(out reserved1, 0, 9);
        Reserved1 = new BitField(reserved1);
        byte topBottom;
        bits.GetBits(out topBottom, 9, 1);
        FTopBottom = new BitFlag(new Nullable<byte>(topBottom));
        byte backFront;
        bits.GetBits(out backFront, 10, 1);
        FBackFront = new BitFlag(new Nullable<byte>(backFront));
        byte side;
        bits.GetBits(out side, 11, 1);
        FSide = new BitFlag(new Nullable<byte>(side));
        byte reserved2;
        // The top 4 bits, offsets 12 to 15, fit in a byte and are wrapped in a BitFlag like the
        // single-bit flags.
        bits.GetBits(out reserved2, 12, 4);
        Reserved2 = new BitFlag(new Nullable<byte>(reserved2));
        // NumScale is read after the packed word, which matches the point at which Render emits
        // it.
        NumScale = new DoubleValue(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(PlotType);
        writer.Write(Unused);
        // The word starts at 0. The five slots cover offsets 0 to 15 without overlap, so each bit
        // is written exactly once.
        BitField bits = new BitField(0);
        bits.SetBits((uint)Reserved1.Value().Value, 0, 9);
        bits.SetBits(FTopBottom.a().Value, 9, 1);
        bits.SetBits(FBackFront.a().Value, 10, 1);
        bits.SetBits(FSide.a().Value, 11, 1);
        bits.SetBits(Reserved2.a().Value, 12, 4);
        writer.Write(bits);
        // NumScale renders itself through the writer rather than going through writer.Write, and
        // its bytes still land right after the packed word, as ReadBody expects.
        NumScale.Render(writer);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetPlotType(object value) {
        PlotType = (BitField)value;
    }

    private object GetPlotType() {
        return PlotType;
    }

    private void SetUnused(object value) {
        Unused = (BitField)value;
    }

    private object GetUnused() {
        return Unused;
    }

    private void SetReserved1(object value) {
        Reserved1 = (BitField)value;
    }

    private object GetReserved1() {
        return Reserved1;
    }

    private void SetFTopBottom(object value) {
        FTopBottom = (BitFlag)value;
    }

    private object GetFTopBottom() {
        return FTopBottom;
    }

    private void SetFBackFront(object value) {
        FBackFront = (BitFlag)value;
    }

    private object GetFBackFront() {
        return FBackFront;
    }

    private void SetFSide(object value) {
        FSide = (BitFlag)value;
    }

    private object GetFSide() {
        return FSide;
    }

    private void SetReserved2(object value) {
        Reserved2 = (BitFlag)value;
    }

    private object GetReserved2() {
        return Reserved2;
    }

    private void SetNumScale(object value) {
        NumScale = (DoubleValue)value;
    }

    private object GetNumScale() {
        return NumScale;
    }
}

/// <summary>
/// Record made only of RecordType and RecordSize, with a two-entry descriptor table; ReadBody and
/// Render handle just those two fields.
/// </summary>
internal class RecordHeader2 : BiffRecordSpecification {
    public RecordHeader2() {
    }

    public RecordHeader2(RecordReader reader) : base(reader) {
    }

    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[2];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        // The offset is recorded before the header is written, the same order every Render in this
        // file uses.
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }
}

/// <summary>
/// Record with a Frt BitField followed by a packed word holding 1-bit flags at offsets 0 and 1 and
/// a 14-bit reserved slot at offset 2 (1+1+14 = 16).
/// </summary>
internal class AutoLayoutRecord : BiffRecordSpecification {
    [FieldId(2UL)]
    public BitField Frt;
    [FieldPosition(1u)]
    [FieldOrder(2u)]
    [FieldId(3UL)]
    public BitFlag FAutoSize;
    [FieldId(4UL)]
    [FieldPosition(1u)]
    public BitFlag FAutoPosition;
    [FieldId(5UL)]
    [FieldPosition(14u)]
    public BitField Reserved;

    public AutoLayoutRecord() {
    }

    public AutoLayoutRecord(RecordReader reader) : base(reader) {
    }

    public override void InitializeDefaults() {
        FieldDescriptor[] fields = new FieldDescriptor[6];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordType), new ComputeDelegate(this.GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSize), new ComputeDelegate(this.GetRecordSize));
        fields[2] = new FieldDescriptor("frt", "frt", new Nullable<int>(2), typeof(BitField), new NotifyEventHandler(this.SetFrt), new ComputeDelegate(this.GetFrt));
        // FAutoSize, the first packed member, is the only one here given ErrorCode.d, matching its
        // FieldOrder(2u) attribute.
        fields[3] = new FieldDescriptor("fAutoSize", "fAutoSize", new Nullable<int>(3), typeof(BitFlag), new Nullable<Index4>(Index4.One), new Nullable<ErrorCode>(ErrorCode.d), new NotifyEventHandler(this.SetFAutoSize), new ComputeDelegate(this.GetFAutoSize));
        fields[4] = new FieldDescriptor("fAutoPosition", "fAutoPosition", new Nullable<int>(4), typeof(BitFlag), new Nullable<Index4>(Index4.One), new NotifyEventHandler(this.SetFAutoPosition), new ComputeDelegate(this.GetFAutoPosition));
        fields[5] = new FieldDescriptor("reserved", "reserved", new Nullable<int>(5), typeof(BitField), new Nullable<Index4>(Index4.Fourteen), new NotifyEventHandler(this.SetReserved), new ComputeDelegate(this.GetReserved));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // Frt is read as a whole field before the packed word and is never sliced.
        Frt = new BitField(reader);
        // A single read supplies both flags and the reserved slot, which are derived from it.
        BitField bits = new BitField(reader);
        byte autoSize;
        bits.GetBits(out autoSize, 0, 1);
        FAutoSize = new BitFlag(new Nullable<byte>(autoSize));
        byte autoPosition;
        bits.GetBits(out autoPosition, 1, 1);
        FAutoPosition = new BitFlag(new Nullable<byte>(autoPosition));
        ushort reserved;
        // The 14-bit reserved slot runs from offset 2 through 15 and needs a ushort target because
        // it is wider than a byte.
        bits.GetBits(out reserved, 2, 14);
        Reserved = new BitField(reserved);
    }

    public override void Render(RecordStreamWriter writer) {
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(Frt);
        // The word is rebuilt from 0 after Frt has been written, so the stream order matches
        // ReadBody.
        BitField bits = new BitField(0);
        bits.SetBits(FAutoSize.a().Value, 0, 1);
        bits.SetBits(FAutoPosition.a().Value, 1, 1);
        // The reserved value read earlier goes back into offsets 2 to 15, so round-tripping a
        // record keeps those bits.
        bits.SetBits((uint)Reserved.Value().Value, 2, 14);
        writer.Write(bits);
    }

    private void SetRecordType(object value) {
        RecordType = (BitField)value;
    }

    private object GetRecordType() {
        return RecordType;
    }

    private void SetRecordSize(object value) {
        RecordSize = (BitField)value;
    }

    private object GetRecordSize() {
        return RecordSize;
    }

    private void SetFrt(object value) {
        Frt = (BitField)value;
    }

    private object GetFrt() {
        return Frt;
    }

    private void SetFAutoSize(object value) {
        FAutoSize = (BitFlag)value;
    }

    private object GetFAutoSize() {
        return FAutoSize;
    }

    private void SetFAutoPosition(object value) {
        FAutoPosition = (BitFlag)value;
    }

    private object GetFAutoPosition() {
        return FAutoPosition;
    }

    private void SetReserved(object value) {
        Reserved = (BitField)value;
    }

    private object GetReserved() {
        return Reserved;
    }
}
