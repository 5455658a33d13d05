/// <summary>
/// Holds one chart-object record: four UInt32Field position and extent values, two flags read as
/// whole fields, and one packed word split into six one-bit flags plus a ten-bit reserved run.
/// ReadBody takes the fields from the reader in stream order and unpacks the word. Render records
/// its stream offset and then writes the fields back in that same order, repacking the word from
/// the individual flag members. InitializeDefaults builds a descriptor table that pairs each field
/// id with a setter and a getter, so generic code can read or replace any field by id. ReadBody and
/// Render must stay in lockstep or every later field shifts.
/// </summary>
internal class ChartObjectRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public UInt32Field XPos;

    [FieldId(3UL)]
    public UInt32Field YPos;

    [FieldId(4UL)]
    public UInt32Field DeltaX;

    [FieldId(5UL)]
    public UInt32Field DeltaY;

    /// <summary>
    /// Unlike the packed flags below, Unused and WrapSpace are read from the reader as standalone
    /// fields, not carved out of the shared word.
    /// </summary>
    [FieldId(6UL)]
    public BitFlag Unused;

    [FieldId(7UL)]
    public BitFlag WrapSpace;

    /// <summary>
    /// From here through ReservedBits2 the members share one packed BitField. FieldPosition gives
    /// each member's bit width, 1 for each flag and 10 for ReservedBits2, matching the widths
    /// passed to GetBits and SetBits.
    /// </summary>
    [FieldPosition(1u)]
    [FieldId(8UL)]
    [FieldOrder(2u)]
    public BitFlag AutoPosition;

    [FieldPosition(1u)]
    [FieldId(9UL)]
    public BitFlag ReservedFlag1;

    [FieldId(10UL)]
    [FieldPosition(1u)]
    public BitFlag AutoPosX;

    [FieldId(11UL)]
    [FieldPosition(1u)]
    public BitFlag AutoPosY;

    [FieldId(12UL)]
    [FieldPosition(1u)]
    public BitFlag Vertical;

    [FieldId(13UL)]
    [FieldPosition(1u)]
    public BitFlag WasDataTable;

    [FieldPosition(10u)]
    [FieldId(14UL)]
    public BitField ReservedBits2;

    public ChartObjectRecord() { }
    public ChartObjectRecord(RecordReader reader) : base(reader) { }

    public override void InitializeDefaults()
    {
        // Fifteen slots. Indexes 0 and 1 hold the base record's type and size, and indexes 2 to 14
        // equal the FieldId of the member they describe, so a member's id and its slot here must
        // change together when a field is added or moved.
        FieldDescriptor[] fields = new FieldDescriptor[15];
        fields[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField),
            new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType));
        fields[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField),
            new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize));
        fields[2] = new FieldDescriptor("x", "x", 2, typeof(UInt32Field),
            new NotifyEventHandler(SetXPos), new ComputeDelegate(GetXPos));
        fields[3] = new FieldDescriptor("y", "y", 3, typeof(UInt32Field),
            new NotifyEventHandler(SetYPos), new ComputeDelegate(GetYPos));
        fields[4] = new FieldDescriptor("dx", "dx", 4, typeof(UInt32Field),
            new NotifyEventHandler(SetDeltaX), new ComputeDelegate(GetDeltaX));
        fields[5] = new FieldDescriptor("dy", "dy", 5, typeof(UInt32Field),
            new NotifyEventHandler(SetDeltaY), new ComputeDelegate(GetDeltaY));
        fields[6] = new FieldDescriptor("unused", "unused", 6, typeof(BitFlag),
            new NotifyEventHandler(SetUnused), new ComputeDelegate(GetUnused));
        fields[7] = new FieldDescriptor("wSpace", "wSpace", 7, typeof(BitFlag),
            new NotifyEventHandler(SetWrapSpace), new ComputeDelegate(GetWrapSpace));
        // Only this first packed flag is given ErrorCode.Warning. On the packed-word descriptors
        // the Index4 argument equals the member's FieldPosition width.
        fields[8] = new FieldDescriptor("fAutoPosition", "fAutoPosition", 8, typeof(BitFlag), Index4.One, ErrorCode.Warning,
            new NotifyEventHandler(SetAutoPosition), new ComputeDelegate(GetAutoPosition));
        fields[9] = new FieldDescriptor("reserved1", "reserved1", 9, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetReservedFlag1), new ComputeDelegate(GetReservedFlag1));
        fields[10] = new FieldDescriptor("fAutoPosX", "fAutoPosX", 10, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetAutoPosX), new ComputeDelegate(GetAutoPosX));
        fields[11] = new FieldDescriptor("fAutoPosY", "fAutoPosY", 11, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetAutoPosY), new ComputeDelegate(GetAutoPosY));
        fields[12] = new FieldDescriptor("fVert", "fVert", 12, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetVertical), new ComputeDelegate(GetVertical));
        fields[13] = new FieldDescriptor("fWasDataTable", "fWasDataTable", 13, typeof(BitFlag), Index4.One,
            new NotifyEventHandler(SetWasDataTable), new ComputeDelegate(GetWasDataTable));
        // Index4.Ten covers the ten reserved bits at offsets 6 to 15 of the packed word.
        fields[14] = new FieldDescriptor("reserved2", "reserved2", 14, typeof(BitField), Index4.Ten,
            new NotifyEventHandler(SetReservedBits2), new ComputeDelegate(GetReservedBits2));
        SetAnnotations(fields);
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        XPos = new UInt32Field(reader);
        YPos = new UInt32Field(reader);
        DeltaX = new UInt32Field(reader);
        DeltaY = new UInt32Field(reader);
        Unused = new BitFlag(reader);
        WrapSpace = new BitFlag(reader);
        // One BitField holds every packed member, and each GetBits call takes an offset and a
        // width. The offsets run without gaps: 0 to 5 for the six flags, then 6 to 15 for
        // reserved2, sixteen positions in all.
        BitField flags = new BitField(reader);
        byte autoPosition;
        flags.GetBits(out autoPosition, 0, 1);
        AutoPosition = new BitFlag(autoPosition);
        byte reserved1;
        flags.GetBits(out reserved1, 1, 1);
        ReservedFlag1 = new BitFlag(reserved1);
        byte autoPosX;
        flags.GetBits(out autoPosX, 2, 1);
        AutoPosX = new BitFlag(autoPosX);
        byte autoPosY;
        flags.GetBits(out autoPosY, 3, 1);
        AutoPosY = new BitFlag(autoPosY);
        byte vertical;
        flags.GetBits(out vertical, 4, 1);
        Vertical = new BitFlag(vertical);
        byte wasDataTable;
        flags.GetBits(out wasDataTable, 5, 1);
        WasDataTable = new BitFlag(wasDataTable);
        ushort reserved2;
        // The reserved bits are kept rather than dropped, so Render writes back whatever offsets 6
        // to 15 held when the record was read.
        flags.GetBits(out reserved2, 6, 10);
        ReservedBits2 = new BitField(reserved2);
    }

    public override void Render(RecordStreamWriter writer)
    {
        // The writer's position is taken before any byte of the record is written. Moving this
        // call after a Write would store a position inside the record.
        SetOffset((ulong)writer.GetOffset());
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(XPos);
        writer.Write(YPos);
        writer.Write(DeltaX);
        writer.Write(DeltaY);
        writer.Write(Unused);
        writer.Write(WrapSpace);
        // The word starts at zero and is rebuilt from the flag members, so changes made through
        // the members or the setters reach the output. The offsets here must mirror those in
        // ReadBody.
        BitField flags = new BitField(0);
        flags.SetBits(AutoPosition.Value().Value, 0, 1);
        flags.SetBits(ReservedFlag1.Value().Value, 1, 1);
        flags.SetBits(AutoPosX.Value().Value, 2, 1);
        flags.SetBits(AutoPosY.Value().Value, 3, 1);
        flags.SetBits(Vertical.Value().Value, 4, 1);
        flags.SetBits(WasDataTable.Value().Value, 5, 1);
        // BitField.Value() returns a nullable, so a reserved field with no value makes .Value
        // throw InvalidOperationException. The cast passes the value to SetBits as a uint.
        flags.SetBits((uint)ReservedBits2.Value().Value, 6, 10);
        writer.Write(flags);
    }

    /// <summary>
    /// The descriptor table calls these setters with an untyped value, and a value of any other
    /// type throws InvalidCastException from the cast.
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

    private void SetXPos(object value)
    {
        XPos = (UInt32Field)value;
    }

    private object GetXPos()
    {
        return XPos;
    }

    private void SetYPos(object value)
    {
        YPos = (UInt32Field)value;
    }

    private object GetYPos()
    {
        return YPos;
    }

    private void SetDeltaX(object value)
    {
        DeltaX = (UInt32Field)value;
    }

    private object GetDeltaX()
    {
        return DeltaX;
    }

    private void SetDeltaY(object value)
    {
        DeltaY = (UInt32Field)value;
    }

    private object GetDeltaY()
    {
        return DeltaY;
    }

    private void SetUnused(object value)
    {
        Unused = (BitFlag)value;
    }

    private object GetUnused()
    {
        return Unused;
    }

    private void SetWrapSpace(object value)
    {
        WrapSpace = (BitFlag)value;
    }

    private object GetWrapSpace()
    {
        return WrapSpace;
    }

    private void SetAutoPosition(object value)
    {
        AutoPosition = (BitFlag)value;
    }

    private object GetAutoPosition()
    {
        return AutoPosition;
    }

    private void SetReservedFlag1(object value)
    {
        ReservedFlag1 = (BitFlag)value;
    }

    private object GetReservedFlag1()
    {
        return ReservedFlag1;
    }

    private void SetAutoPosX(object value)
    {
        AutoPosX = (BitFlag)value;
    }

    private object GetAutoPosX()
    {
        return AutoPosX;
    }

    private void SetAutoPosY(object value)
    {
        AutoPosY = (BitFlag)value;
    }

    private object GetAutoPosY()
    {
        return AutoPosY;
    }

    private void SetVertical(object value)
    {
        Vertical = (BitFlag)value;
    }

    private object GetVertical()
    {
        return Vertical;
    }

    private void SetWasDataTable(object value)
    {
        WasDataTable = (BitFlag)value;
    }

    private object GetWasDataTable()
    {
        return WasDataTable;
    }

    private void SetReservedBits2(object value)
    {
        ReservedBits2 = (BitField)value;
    }

    private object GetReservedBits2()
    {
        return ReservedBits2;
    }
}
