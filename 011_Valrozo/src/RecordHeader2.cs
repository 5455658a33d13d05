/*
 * Serializes a fixed 30-byte header record made of four single bytes, a 32-bit counter, sixteen
 * reserved bytes, a 16-bit word mixing bit flags with a three-bit category, a checksum and a
 * signed offset. WriteFields and ReadFields step an index through these fields in the same order,
 * so the byte positions in both must stay aligned with the FieldLayout attributes. The accessors
 * cast the single bytes to enums, pack the category into bits 2 to 4 of the state word, and store
 * negative offsets in a shifted form that GetOffset reverses.
 */
using System;
using System.IO;

internal class RecordHeader2 : RecordBase2
{
    #region 二进制结构常量

    internal const ushort VersionNumber = 2;

    /// <summary>
    /// Bound for offset: SetOffset refuses values outside -90 to 90, and a stored value above 90
    /// marks a negative offset.
    /// </summary>
    private const int RADIAN_180 = 90;

    /// <summary>
    /// 基础长度
    /// </summary>
    internal const int FixedSize = 30;

    /// <summary>
    /// Selects bits 2 to 4 (binary 11100) of packedState, which holds category values 0 to 7.
    /// </summary>
    internal const ushort CategoryMask = 28;

    private const int ReservedLength = 16;

    #endregion

    [FieldLayout(3, 1)]
    private byte rotate = 1;

    [FieldLayout(24, 5, FieldKind.Packed)]
    private bool locked = true;

    [FieldLayout(24, 1, FieldKind.Packed)]
    private bool cellStyles = true;

    [FieldLayout(24, 0, FieldKind.Packed)]
    private bool displayArrow = true;

    [FieldLayout(25, 6, FieldKind.Packed)]
    private bool hideClickDown;

    [FieldLayout(25, 7, FieldKind.Packed)]
    private bool hidePageDown;

    [FieldLayout(2, 1)]
    private byte chartType = 3;

    [FieldLayout(0, 1)]
    private byte mode = 2;

    [FieldLayout(1, 1)]
    private byte secondaryMode;

    [FieldLayout(28, 2, true)]
    private short offset;

    [FieldLayout(4, 4)]
    private uint counter;

    [FieldLayout(24, 2)]
    private ushort packedState;

    [FieldLayout(26, 2)]
    private ushort checksum;

    #region 建造

    public RecordHeader2()
    {
        this.SetRecordType(4126);
    }

    public RecordHeader2(int id) : base(id)
    {
        this.SetRecordType(4126);
    }

    public RecordHeader2(Stream input, out int bytes) : base(input, out bytes)
    {
        this.SetRecordType(4126);
    }

    #endregion

    #region 辅助方法

    internal override int GetSize(SerializationContext context)
    {
        return FixedSize;
    }

    public override void WriteFields(BinaryAccessor inst, int index, SerializationContext context)
    {
        // Sets the 30-byte size before writing, matching the steps taken by the index below: 4 + 4
        // + 16 + 2 + 2 + 2.
        base.recordSize = this.GetSize(context);

        inst.WriteByte(index, this.mode);
        index++;
        inst.WriteByte(index, this.secondaryMode);
        index++;
        inst.WriteByte(index, this.chartType);
        index++;
        inst.WriteByte(index, rotate);
        index++;
        inst.WriteUInt32(index, this.counter);
        index += 4;
        // The sixteen reserved bytes are stepped over without being written.
        index += ReservedLength;
        // The whole word is written first. The bool bits are then written into bits 0, 1 and 5 of
        // byte 24 and bits 6 and 7 of byte 25, so the category in bits 2 to 4 comes only from
        // packedState.
        inst.WriteUInt16(index, this.packedState);
        inst.WriteBool(index, this.displayArrow, 0);
        inst.WriteBool(index, this.cellStyles, 1);
        inst.WriteBool(index, this.locked, 5);
        index++;
        inst.WriteBool(index, this.hideClickDown, 6);
        inst.WriteBool(index, this.hidePageDown, 7);
        index++;
        inst.WriteUInt16(index, this.checksum);
        index += 2;
        inst.WriteInt16(index, this.offset);
        index += 2;
    }

    /// <summary>
    /// 从指定缓冲区读取节点信息
    /// </summary>
    public override void ReadFields(BinaryAccessor inst, int index, int length, SerializationContext context)
    {
        this.mode = inst.ReadByte(index);
        index++;
        this.secondaryMode = inst.ReadByte(index);
        index++;
        this.chartType = inst.ReadByte(index);
        index++;
        this.rotate = inst.ReadByte(index);
        index++;
        this.counter = inst.ReadUInt32(index);
        index += 4;

        // Steps over the reserved region by writing zero into each of its 16 bytes in the accessor
        // rather than reading them.
        for (int i = 0; i < ReservedLength; i++)
        {
            inst.WriteByte(index, (byte)0);
            index++;
        }

        this.packedState = inst.ReadUInt16(index);
        this.displayArrow = inst.HasBit(index, 0);
        this.cellStyles = inst.HasBit(index, 1);
        this.locked = inst.HasBit(index, 5);
        index++;
        this.hideClickDown = inst.HasBit(index, 6);
        this.hidePageDown = inst.HasBit(index, 7);
        index++;
        this.checksum = inst.ReadUInt16(index);
        index += 2;
        this.offset = inst.ReadInt16(index);
        index += 2;
    }

    #endregion

    #region 公共属性

    public BackgroundModeCode GetKind()
    {
        return (BackgroundModeCode)this.rotate;
    }

    public void SetKind(BackgroundModeCode value)
    {
        this.rotate = (byte)value;
    }

    public ushort GetPackedState()
    {
        return this.packedState;
    }

    public bool IsLocked()
    {
        return this.locked;
    }

    public void SetLocked(bool value)
    {
        this.locked = value;
    }

    /// <summary>
    /// IsHidden and SetHidden act on the cellStyles field, bit 1 of byte 24; IsReadOnly below uses
    /// displayArrow, bit 0.
    /// </summary>
    public bool IsHidden()
    {
        return this.cellStyles;
    }

    public void SetHidden(bool value)
    {
        this.cellStyles = value;
    }

    public bool IsReadOnly()
    {
        return this.displayArrow;
    }

    public void SetReadOnly(bool value)
    {
        this.displayArrow = value;
    }

    /// <summary>
    /// IsArchived and IsDeleted read hideClickDown and hidePageDown, bits 6 and 7 of byte 25.
    /// </summary>
    public bool IsArchived()
    {
        return this.hideClickDown;
    }

    public void SetArchived(bool value)
    {
        this.hideClickDown = value;
    }

    public bool IsDeleted()
    {
        return this.hidePageDown;
    }

    public void SetDeleted(bool value)
    {
        this.hidePageDown = value;
    }

    public ColorMode GetLevel()
    {
        return (ColorMode)this.chartType;
    }

    public void SetLevel(ColorMode value)
    {
        this.chartType = (byte)value;
    }

    public ItemMode GetMode()
    {
        return (ItemMode)this.mode;
    }

    public void SetMode(ItemMode value)
    {
        this.mode = (byte)value;
    }

    /// <summary>
    /// The minimum and fixed sizes both equal the 30-byte length, so the record does not vary in
    /// size.
    /// </summary>
    internal override int GetMinSize()
    {
        return FixedSize;
    }

    internal override int GetFixedSize()
    {
        return FixedSize;
    }

    public ItemMode GetSecondaryMode()
    {
        return (ItemMode)this.secondaryMode;
    }

    public void SetSecondaryMode(ItemMode value)
    {
        this.secondaryMode = (byte)value;
    }

    public RecordLevel GetCategory()
    {
        // Takes the bits selected by CategoryMask and shifts them down two places, e.g. masked
        // bits 20 (binary 10100) give category 5.
        return (RecordLevel)(RecordBase2.GetBits(this.packedState, CategoryMask) >> 2);
    }

    public void SetCategory(RecordLevel value)
    {
        // Shifts the value up two places into the mask's position, e.g. category 5 becomes 20; any
        // value above 7 sets bits outside the mask.
        RecordBase2.SetBits(ref this.packedState, CategoryMask, (ushort)((int)value << 2));
    }

    /// <summary>
    /// Reverses SetOffset's encoding: stored values above 90 came from negatives, e.g. a stored 120
    /// gives 90 - 120 = -30.
    /// </summary>
    public short GetOffset()
    {
        if (this.offset > RADIAN_180)
            return (short)(90 - this.offset);
        return this.offset;
    }

    /// <summary>
    /// Negative values are stored as 90 minus the value, e.g. -30 becomes 120 and -90 becomes 180.
    /// These never collide with 0 to 90, which is stored unchanged.
    /// </summary>
    public void SetOffset(short value)
    {
        if (value < -RADIAN_180 || value > RADIAN_180)
            throw new ArgumentOutOfRangeException("Protected", value,
                "Value must be between -90 and 90, inclusive.");
        if (value < 0)
            this.offset = (short)(90 - value);
        else this.offset = value;
    }

    public uint GetCounter()
    {
        return this.counter;
    }

    public void SetCounter(uint value)
    {
        this.counter = value;
    }

    public ushort GetChecksum()
    {
        return this.checksum;
    }

    public void SetChecksum(ushort value)
    {
        this.checksum = value;
    }

    #endregion
}
