/*
 * Reads and writes a two-byte record whose low three bits hold three flags, keeping the raw 16-bit
 * word in stateBits alongside one bool per bit. WriteFields masks the word, writes it, then writes
 * each bool into its own bit; ReadFields fills the word and the three bools from the same two
 * bytes. The IToggleable members reach different fields than the public methods of the same name.
 */
using System.IO;

internal class FlagRecord3 : RecordBase2, IToggleable
{
    #region 二进制结构常量

    private const int RecordLength = 2;

    #endregion

    [FieldLayout(0, 1, FieldKind.Packed)]
    private bool enabled;

    [FieldLayout(0, 2, FieldKind.Packed)]
    private bool visible;

    [FieldLayout(0, 0, FieldKind.Packed)]
    private bool active;

    [FieldLayout(0, 2)]
    private ushort stateBits;

    #region 建造

    public FlagRecord3()
    {
        this.SetRecordType(4120);
    }

    public FlagRecord3(int id) : base(id)
    {
        this.SetRecordType(4120);
    }

    public FlagRecord3(Stream input, out int bytes) : base(input, out bytes)
    {
        this.SetRecordType(4120);
    }

    #endregion

    #region 辅助方法

    internal override int GetSize(SerializationContext context)
    {
        return RecordLength;
    }

    public override void WriteFields(BinaryAccessor inst, int index, SerializationContext context)
    {
        // Only bits 0 to 2 survive, e.g. 0x00FF becomes 0x0007; the WriteBool calls that follow
        // then write active, enabled and visible into bits 0, 1 and 2.
        this.stateBits &= 7;
        inst.WriteUInt16(index, this.stateBits);
        inst.WriteBool(index, this.active, 0);
        inst.WriteBool(index, this.enabled, 1);
        inst.WriteBool(index, this.visible, 2);
        base.recordSize = RecordLength;
    }

    public override void ReadFields(BinaryAccessor inst, int index, int length, SerializationContext context)
    {
        this.stateBits = inst.ReadUInt16(index);
        this.active = inst.HasBit(index, 0);
        this.enabled = inst.HasBit(index, 1);
        this.visible = inst.HasBit(index, 2);
    }

    #endregion

    #region 公共属性

    /// <summary>
    /// The public Threshold returns visible, while the IToggleable.Threshold implementation below
    /// returns enabled.
    /// </summary>
    public bool Threshold()
    {
        return this.visible;
    }

    public void SetVisible(bool value)
    {
        this.visible = value;
    }

    public ushort GetStateBits()
    {
        return this.stateBits;
    }

    public bool IsEnabled()
    {
        return this.enabled;
    }

    bool IToggleable.Threshold()
    {
        return this.IsEnabled();
    }

    public void IsLocked(bool value)
    {
        this.enabled = value;
    }

    void IToggleable.IsActive(bool value)
    {
        this.IsLocked(value);
    }

    public bool Delta()
    {
        return this.active;
    }

    public void IsActive(bool value)
    {
        this.active = value;
    }

    /// <summary>
    /// Through the interface, IsActive sets enabled and IsLocked sets active, whereas the public
    /// IsActive sets active and the public IsLocked sets enabled.
    /// </summary>
    void IToggleable.IsLocked(bool value)
    {
        this.IsActive(value);
    }

    #endregion
}
