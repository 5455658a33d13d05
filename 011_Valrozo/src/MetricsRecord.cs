/*
 * Serializes a fixed 20-byte record holding four 32-bit integers (left, top, width, height), two
 * single bytes cast to enums, and a 16-bit word whose low six bits carry six flags. WriteFields
 * and ReadFields walk the same offsets in the same order, so a layout change has to be made in
 * both methods and in the FieldLayout attributes. New instances start with every flag true except
 * pinned, with anchor 3 and alignment 1.
 */
using System.IO;

internal class MetricsRecord : RecordBase2
{
    #region 二进制结构常量

    /// <summary>
    /// Matches the last field's end: the flag word at offset 18 spans two bytes, giving 20.
    /// </summary>
    private const int RecordLength = 20;

    #endregion

    [FieldLayout(18, 0, FieldKind.Packed)]
    private bool visible = true;

    [FieldLayout(18, 2, FieldKind.Packed)]
    private bool locked = true;

    [FieldLayout(18, 3, FieldKind.Packed)]
    private bool hidden = true;

    [FieldLayout(18, 1, FieldKind.Packed)]
    private bool enabled = true;

    [FieldLayout(18, 5, FieldKind.Packed)]
    private bool pinned;

    [FieldLayout(18, 4, FieldKind.Packed)]
    private bool expanded = true;

    [FieldLayout(12, 4, true)]
    private int height;

    [FieldLayout(0, 4, true)]
    private int left;

    [FieldLayout(4, 4, true)]
    private int top;

    [FieldLayout(8, 4, true)]
    private int width;

    /// <summary>
    /// Raw copy of the word at offset 18; the six bool fields shadow its bits 0 to 5 and are
    /// written over it.
    /// </summary>
    [FieldLayout(18, 2)]
    private ushort flags;

    [FieldLayout(17, 1)]
    private byte alignment = 1;

    [FieldLayout(16, 1)]
    private byte anchor = 3;

    #region 建造

    public MetricsRecord()
    {
        this.SetRecordType(4117);
    }

    public MetricsRecord(int id) : base(id)
    {
        this.SetRecordType(4117);
    }

    public MetricsRecord(Stream input, out int bytes) : base(input, out bytes)
    {
        this.SetRecordType(4117);
    }

    #endregion

    #region 辅助方法

    internal override int GetSize(SerializationContext context)
    {
        return RecordLength;
    }

    public override void WriteFields(BinaryAccessor inst, int index, SerializationContext context)
    {
        // Masking with 63 keeps bits 0 to 5 and drops any higher bits read earlier, e.g. 0xFFC1
        // becomes 0x0001. The WriteBool calls after the word then write each of those six bits
        // from its bool, in the order visible, enabled, locked, hidden, expanded, pinned.
        this.flags &= 63;
        inst.WriteInt32(index, this.left);
        inst.WriteInt32(index + 4, this.top);
        inst.WriteInt32(index + 8, this.width);
        inst.WriteInt32(index + 12, this.height);
        inst.WriteByte(index + 16, this.anchor);
        inst.WriteByte(index + 17, this.alignment);
        inst.WriteUInt16(index + 18, this.flags);
        inst.WriteBool(index + 18, this.visible, 0);
        inst.WriteBool(index + 18, this.enabled, 1);
        inst.WriteBool(index + 18, this.locked, 2);
        inst.WriteBool(index + 18, this.hidden, 3);
        inst.WriteBool(index + 18, this.expanded, 4);
        inst.WriteBool(index + 18, this.pinned, 5);
        // Stores the fixed size on the base so later size queries agree with the 20 bytes just
        // written.
        base.recordSize = RecordLength;
    }

    public override void ReadFields(BinaryAccessor inst, int index, int length, SerializationContext context)
    {
        // Reads back the same offsets. The word at 18 is kept whole in flags, including any bits
        // above 5, while each of bits 0 to 5 is also copied into its bool.
        this.left = inst.ReadInt32(index);
        this.top = inst.ReadInt32(index + 4);
        this.width = inst.ReadInt32(index + 8);
        this.height = inst.ReadInt32(index + 12);
        this.anchor = inst.ReadByte(index + 16);
        this.alignment = inst.ReadByte(index + 17);
        this.flags = inst.ReadUInt16(index + 18);
        this.visible = inst.HasBit(index + 18, 0);
        this.enabled = inst.HasBit(index + 18, 1);
        this.locked = inst.HasBit(index + 18, 2);
        this.hidden = inst.HasBit(index + 18, 3);
        this.expanded = inst.HasBit(index + 18, 4);
        this.pinned = inst.HasBit(index + 18, 5);
    }

    #endregion

    #region 公共属性

    public bool IsVisible()
    {
        return this.visible;
    }

    public void SetVisible(bool value)
    {
        this.visible = value;
    }

    public bool IsLocked()
    {
        return this.locked;
    }

    public void SetLocked(bool value)
    {
        this.locked = value;
    }

    public bool IsHidden()
    {
        return this.hidden;
    }

    public void SetHidden(bool value)
    {
        this.hidden = value;
    }

    public bool IsEnabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }

    public bool IsPinned()
    {
        return this.pinned;
    }

    public void SetPinned(bool value)
    {
        this.pinned = value;
    }

    public int GetHeight()
    {
        return this.height;
    }

    public void SetHeight(int value)
    {
        if (value != this.height)
            this.height = value;
    }

    public bool IsExpanded()
    {
        return this.expanded;
    }

    public void SetExpanded(bool value)
    {
        this.expanded = value;
    }

    public ChannelInfo GetAnchor()
    {
        // The stored byte is cast to ChannelInfo as is, so a value read from the buffer need not
        // name a defined member.
        return (ChannelInfo)this.anchor;
    }

    public void SetAnchor(ChannelInfo value)
    {
        this.anchor = (byte)value;
    }

    public Visibility GetAlignment()
    {
        return (Visibility)this.alignment;
    }

    public void SetAlignment(Visibility value)
    {
        this.alignment = (byte)value;
    }

    public int GetWidth()
    {
        return this.width;
    }

    public void SetWidth(int value)
    {
        if (value != this.width)
            this.width = value;
    }

    public int GetLeft()
    {
        return this.left;
    }

    public void SetLeft(int value)
    {
        if (value != this.left)
            this.left = value;
    }

    public int GetTop()
    {
        return this.top;
    }

    public void SetTop(int value)
    {
        if (value != this.top)
            this.top = value;
    }

    #endregion
}
