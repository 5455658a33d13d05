/*
 * Two fixed-size binary records based on RecordBase2, one of 12 bytes and one of 8, each mapping
 * private fields to the byte offsets named in their FieldLayout attributes. WriteFields and
 * ReadFields walk the same offsets in the same order, so the attributes, the offset steps and the
 * sizes returned by GetSize, GetMinSize and GetFixedSize must change together. In both records
 * some boolean flags live as bits inside the same two-byte word as a ushort field. Every
 * constructor ends by calling z with a number fixed per class.
 */
using System.IO;

/// <summary>
/// The 12 bytes are laid out as value at 0 to 3, kind at 4, mode at 6, the checksum word at 8
/// carrying enabled, locked and hidden in bits 0, 2 and 3, and tag at 10.
/// </summary>
internal class ExtendedRecord : RecordBase2
{
    internal const int RecordSize = 12;

    [FieldLayout(8, 0, FieldKind.Packed)]
    private bool enabled = true;

    [FieldLayout(8, 2, FieldKind.Packed)]
    private bool locked;

    [FieldLayout(8, 3, FieldKind.Packed)]
    private bool hidden = true;

    [FieldLayout(0, 4, true)]
    private int value;

    [FieldLayout(10, 2)]
    private ushort tag;

    [FieldLayout(4, 2)]
    private ushort kind;

    [FieldLayout(6, 2)]
    private ushort mode;

    [FieldLayout(8, 2)]
    private ushort checksum;

    public ExtendedRecord()
    {
        // enabled and hidden default to true in every constructor, including the stream one, where
        // the field initializers set them before the base constructor reads the stream.
        this.enabled = true;
        this.hidden = true;
        this.z(4103);
    }

    public ExtendedRecord(int size) : base(size)
    {
        this.enabled = true;
        this.hidden = true;
        this.z(4103);
    }

    public ExtendedRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
    {
        this.z(4103);
    }

    /// <summary>
    /// GetSize, GetMinSize and GetFixedSize all return 12, the sum 4+2+2+2+2 of the written fields;
    /// the context does not change it.
    /// </summary>
    internal override int GetSize(SerializationContext context)
    {
        return 12;
    }

    public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        accessor.WriteInt32(offset, this.value);
        offset += 4;
        accessor.WriteUInt16(offset, this.kind);
        offset += 2;
        accessor.WriteUInt16(offset, this.mode);
        offset += 2;
        accessor.WriteUInt16(offset, this.checksum);
        // The flag bits go out after the checksum word at the same offset, so the stored bits come
        // from the bool fields rather than from checksum.
        accessor.WriteBool(offset, this.enabled, 0);
        accessor.WriteBool(offset, this.locked, 2);
        accessor.WriteBool(offset, this.hidden, 3);
        offset += 2;
        accessor.WriteUInt16(offset, this.tag);
        // dataSize is recorded only after all fields are written, and is always 12.
        this.dataSize = this.GetSize(context);
    }

    public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
    {
        this.value = accessor.ReadInt32(offset);
        offset += 4;
        this.kind = accessor.ReadUInt16(offset);
        offset += 2;
        this.mode = accessor.ReadUInt16(offset);
        offset += 2;
        // checksum keeps the whole word, flag bits included; for example a word of 13 gives
        // checksum 13 and sets enabled (1), locked (4) and hidden (8) all true.
        this.checksum = accessor.ReadUInt16(offset);
        this.enabled = accessor.HasBit(offset, 0);
        this.locked = accessor.HasBit(offset, 2);
        this.hidden = accessor.HasBit(offset, 3);
        offset += 2;
        this.tag = accessor.ReadUInt16(offset);
    }

    public bool GetEnabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }

    public ushort GetTag()
    {
        return this.tag;
    }

    public void SetTag(ushort value)
    {
        this.tag = value;
    }

    public bool GetLocked()
    {
        return this.locked;
    }

    public void SetLocked(bool value)
    {
        this.locked = value;
    }

    public bool GetHidden()
    {
        return this.hidden;
    }

    public void SetHidden(bool value)
    {
        this.hidden = value;
    }

    public int GetValue()
    {
        return this.value;
    }

    public void SetValue(int value)
    {
        if (value != this.value)
        {
            this.value = value;
        }
    }

    /// <summary>
    /// The enum cast does not check that the stored number is a defined member, so unknown codes
    /// read from a stream come back unchanged.
    /// </summary>
    public ChartLinePatternCode GetKind()
    {
        return (ChartLinePatternCode)this.kind;
    }

    public void SetKind(ChartLinePatternCode value)
    {
        // The cast to ushort keeps only the low 16 bits of the enum value.
        this.kind = (ushort)value;
    }

    public ChartLayerKind GetMode()
    {
        return (ChartLayerKind)this.mode;
    }

    public void SetMode(ChartLayerKind value)
    {
        this.mode = (ushort)value;
    }

    internal override int GetMinSize()
    {
        return 12;
    }

    internal override int GetFixedSize()
    {
        return 12;
    }

    public ushort GetChecksum()
    {
        return this.checksum;
    }
}

/// <summary>
/// The 8 bytes are laid out as width at 0, height at 2, depth at 4 and the status word at 6, whose
/// bit 0 also carries flag.
/// </summary>
internal class BasicRecord : RecordBase2
{
    internal const int BlockSize = 8;

    [FieldLayout(6, 0, FieldKind.Packed)]
    private bool flag;

    [FieldLayout(6, 2)]
    private ushort status;

    [FieldLayout(0, 2)]
    private ushort width;

    [FieldLayout(2, 2)]
    private ushort height;

    [FieldLayout(4, 2)]
    private ushort depth;

    public BasicRecord()
    {
        this.z(4102);
    }

    public BasicRecord(int size) : base(size)
    {
        this.z(4102);
    }

    public BasicRecord(Stream stream, out int bytesRead) : base(stream, out bytesRead)
    {
        this.z(4102);
    }

    internal override int GetSize(SerializationContext context)
    {
        return 8;
    }

    public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        // Masking changes the stored field itself, so after a write status holds only 0 or 1; a
        // status of 6 read earlier becomes 0.
        this.status = (ushort)(this.status & 1);
        this.dataSize = this.GetSize(context);
        accessor.WriteUInt16(offset, this.width);
        offset += 2;
        accessor.WriteUInt16(offset, this.height);
        offset += 2;
        accessor.WriteUInt16(offset, this.depth);
        offset += 2;
        accessor.WriteUInt16(offset, this.status);
        // Written after the status word so that bit 0 on disk comes from flag, whatever status
        // held.
        accessor.WriteBool(offset, this.flag, 0);
    }

    public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
    {
        this.width = accessor.ReadUInt16(offset);
        offset += 2;
        this.height = accessor.ReadUInt16(offset);
        offset += 2;
        this.depth = accessor.ReadUInt16(offset);
        offset += 2;
        // status is read whole, so its upper bits survive until the next WriteFields masks them
        // away, while bit 0 is also read into flag.
        this.status = accessor.ReadUInt16(offset);
        this.flag = accessor.HasBit(offset, 0);
    }

    internal override int GetMinSize()
    {
        return 8;
    }

    internal override int GetFixedSize()
    {
        return 8;
    }

    /// <summary>
    /// Returns the word as read, or the masked 0 or 1 once WriteFields has run.
    /// </summary>
    public ushort GetStatus()
    {
        return this.status;
    }

    public ushort GetWidth()
    {
        return this.width;
    }

    /// <summary>
    /// Any ushort is accepted; width, height and depth have no range check.
    /// </summary>
    public void SetWidth(ushort value)
    {
        if (value != this.width)
        {
            this.width = value;
        }
    }

    public ushort GetHeight()
    {
        return this.height;
    }

    public void SetHeight(ushort value)
    {
        if (value != this.height)
        {
            this.height = value;
        }
    }

    public ushort GetDepth()
    {
        return this.depth;
    }

    public void SetDepth(ushort value)
    {
        if (value != this.depth)
        {
            this.depth = value;
        }
    }

    public bool GetFlag()
    {
        return this.flag;
    }

    public void SetFlag(bool value)
    {
        this.flag = value;
    }
}
