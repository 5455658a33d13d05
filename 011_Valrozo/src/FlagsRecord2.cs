/// <summary>
/// Holds a fixed 32-byte record body of integer fields and packed boolean flags, and converts it to
/// and from a BinaryAccessor. WriteFields stores each field at an absolute offset from the start.
/// ReadFields walks the same layout by advancing a local offset, so the two must stay in step with
/// each other and with the FieldLayout attributes. Bytes 24 and 25 are shared between the 16-bit
/// level and individual flag bits, and a three-bit part of level is exposed as a RecordLevel. The
/// other members are typed get and set pairs over the private fields, several of them through enum
/// casts or bit masks.
/// </summary>
internal class FlagsRecord2 : RecordBase2 {
    internal const int FlagsNone = 0;
    /// <summary>
    /// Mask for bits 0 to 3. Result and Result(FunctionKind) pass the same value 15 as a literal,
    /// so changing this constant alone changes nothing.
    /// </summary>
    internal const int LowNibbleMask = 15;
    internal const int ShiftByte = 8;
    internal const int SizeBytes = 32;
    /// <summary>
    /// 1792 is 0x0700, bits 8 to 10 of level. Level2 and Level(RecordLevel) use this literal with a
    /// shift of 8, the value of ShiftByte.
    /// </summary>
    internal const int LevelMask = 1792;
    /// <summary>
    /// For packed flags the first attribute argument is the byte offset and the second is the bit
    /// within that byte, the same pairs that WriteFields and ReadFields use. The declaration order
    /// follows neither byte nor bit order.
    /// </summary>
    [FieldLayout(24, 0, FieldKind.Packed)]
    private bool isEnabled;
    [FieldLayout(24, 7, FieldKind.Packed)]
    private bool isVisible;
    [FieldLayout(24, 4, FieldKind.Packed)]
    private bool isLocked;
    [FieldLayout(24, 6, FieldKind.Packed)]
    private bool isHidden;
    [FieldLayout(24, 5, FieldKind.Packed)]
    private bool isReadOnly;
    [FieldLayout(25, 5, FieldKind.Packed)]
    private bool isDeleted;
    [FieldLayout(24, 1, FieldKind.Packed)]
    private bool isDirty;
    [FieldLayout(25, 6, FieldKind.Packed)]
    private bool isArchived;
    [FieldLayout(25, 3, FieldKind.Packed)]
    private bool isSelected;
    [FieldLayout(25, 4, FieldKind.Packed)]
    private bool isExpanded;
    [FieldLayout(24, 2, FieldKind.Packed)]
    private bool isPinned;
    [FieldLayout(24, 3, FieldKind.Packed)]
    private bool isMarked;
    /// <summary>
    /// For the other fields the attribute gives byte offset and width, and the fields are not
    /// declared in byte order: revision sits at 12 and version at 16. WriteFields and ReadFields
    /// follow the offsets, not the declarations.
    /// </summary>
    [FieldLayout(0, 1)]
    private byte kind;
    [FieldLayout(30, 2, true)]
    private short delta;
    [FieldLayout(4, 4)]
    private uint checksum;
    [FieldLayout(8, 4)]
    private uint length;
    [FieldLayout(16, 4)]
    private uint version;
    [FieldLayout(12, 4)]
    private uint revision;
    [FieldLayout(20, 4)]
    private uint sequence;
    [FieldLayout(2, 2)]
    private ushort priority;
    [FieldLayout(26, 2)]
    private ushort category;
    [FieldLayout(24, 2)]
    private ushort level;
    [FieldLayout(28, 2)]
    private ushort result;
    [FieldLayout(1, 1)]
    private byte mode;

    /// <summary>
    /// Each constructor sets the same defaults and then sets record id 4133. Kind, mode and
    /// priority become 1, isEnabled, isVisible, isLocked and isReadOnly become true, and every
    /// other field stays zero or false. A change here must be repeated in the other two
    /// constructors.
    /// </summary>
    public FlagsRecord2() {
        this.kind = 1;
        this.mode = 1;
        this.isEnabled = true;
        this.isVisible = true;
        this.isLocked = true;
        this.isReadOnly = true;
        this.priority = 1;
        this.SetRecordId(4133);
    }

    public FlagsRecord2(int id) : base(id) {
        this.kind = 1;
        this.mode = 1;
        this.isEnabled = true;
        this.isVisible = true;
        this.isLocked = true;
        this.isReadOnly = true;
        this.priority = 1;
        this.SetRecordId(4133);
    }

    public FlagsRecord2(System.IO.Stream stream, out int bytesRead) : base(stream, out bytesRead) {
        this.kind = 1;
        this.mode = 1;
        this.isEnabled = true;
        this.isVisible = true;
        this.isLocked = true;
        this.isReadOnly = true;
        this.priority = 1;
        this.SetRecordId(4133);
    }

    /// <summary>
    /// Writes the whole body at absolute offsets from offset and does not consult context. Every
    /// position must match the field's FieldLayout attribute and the sequence that ReadFields
    /// walks.
    /// </summary>
    public override void WriteFields(BinaryAccessor writer, int offset, SerializationContext context) {
        writer.WriteByte(offset, this.kind);
        writer.WriteByte(offset + 1, this.mode);
        writer.WriteUInt16(offset + 2, this.priority);
        writer.WriteUInt32(offset + 4, this.checksum);
        writer.WriteUInt32(offset + 8, this.length);
        writer.WriteUInt32(offset + 12, this.revision);
        writer.WriteUInt32(offset + 16, this.version);
        writer.WriteUInt32(offset + 20, this.sequence);
        // level spans bytes 24 and 25, the same bytes the WriteBool calls below target. Because
        // those calls come later, they decide the bits they write, whatever level held there.
        writer.WriteUInt16(offset + 24, this.level);
        writer.WriteBool(offset + 24, this.isEnabled, 0);
        writer.WriteBool(offset + 24, this.isDirty, 1);
        writer.WriteBool(offset + 24, this.isPinned, 2);
        writer.WriteBool(offset + 24, this.isMarked, 3);
        writer.WriteBool(offset + 24, this.isLocked, 4);
        writer.WriteBool(offset + 24, this.isReadOnly, 5);
        writer.WriteBool(offset + 24, this.isHidden, 6);
        writer.WriteBool(offset + 24, this.isVisible, 7);
        // No flag call targets bits 0 to 2 or bit 7 of byte 25, so among the flag writes only bits
        // 3 to 6 of that byte are touched.
        writer.WriteBool(offset + 25, this.isSelected, 3);
        writer.WriteBool(offset + 25, this.isExpanded, 4);
        writer.WriteBool(offset + 25, this.isDeleted, 5);
        writer.WriteBool(offset + 25, this.isArchived, 6);
        writer.WriteUInt16(offset + 26, this.category);
        writer.WriteUInt16(offset + 28, this.result);
        writer.WriteInt16(offset + 30, this.delta);
        this.ByteCount = 32;
    }

    /// <summary>
    /// Reads the layout sequentially by advancing a local offset. Size and context are not
    /// consulted, so the caller must make at least 32 bytes available from offset.
    /// </summary>
    public override void ReadFields(BinaryAccessor reader, int offset, int size, SerializationContext context) {
        this.kind = reader.ReadByte(offset);
        offset++;
        this.mode = reader.ReadByte(offset);
        offset++;
        this.priority = reader.ReadUInt16(offset);
        offset += 2;
        this.checksum = reader.ReadUInt32(offset);
        offset += 4;
        this.length = reader.ReadUInt32(offset);
        offset += 4;
        this.revision = reader.ReadUInt32(offset);
        offset += 4;
        this.version = reader.ReadUInt32(offset);
        offset += 4;
        this.sequence = reader.ReadUInt32(offset);
        offset += 4;
        // offset is not advanced after level because the same two bytes are read again bit by bit.
        // Eight flags come from byte 24 and, after a one-byte step, four come from byte 25; the
        // second step then brings offset to 26 for category.
        this.level = reader.ReadUInt16(offset);
        this.isEnabled = reader.HasBit(offset, 0);
        this.isDirty = reader.HasBit(offset, 1);
        this.isPinned = reader.HasBit(offset, 2);
        this.isMarked = reader.HasBit(offset, 3);
        this.isLocked = reader.HasBit(offset, 4);
        this.isReadOnly = reader.HasBit(offset, 5);
        this.isHidden = reader.HasBit(offset, 6);
        this.isVisible = reader.HasBit(offset, 7);
        offset++;
        this.isSelected = reader.HasBit(offset, 3);
        this.isExpanded = reader.HasBit(offset, 4);
        this.isDeleted = reader.HasBit(offset, 5);
        this.isArchived = reader.HasBit(offset, 6);
        offset++;
        this.category = reader.ReadUInt16(offset);
        offset += 2;
        this.result = reader.ReadUInt16(offset);
        offset += 2;
        this.delta = reader.ReadInt16(offset);
    }

    /// <summary>
    /// The stored ushort is cast through int to the enum without a range check, so a value with no
    /// matching member is still returned as is.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public BackgroundModeCode Priority() {
        return (BackgroundModeCode)(int)this.priority;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Priority(BackgroundModeCode value) {
        this.priority = (ushort)value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public Alignment2 Category() {
        return (Alignment2)(int)this.category;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Category(Alignment2 value) {
        this.category = (ushort)value;
    }

    /// <summary>
    /// Only the part of result under mask 15, bits 0 to 3, is exposed as a FunctionKind.
    /// ResultValue returns the full ushort, including bits 4 to 15.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public FunctionKind Result() {
        return (FunctionKind)(int)RecordBase2.GetBits(this.result, 15);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Result(FunctionKind value) {
        // Uses the same mask 15 as the getter, so a value stored here comes back through Result.
        // ResultValue shows what SetBits left in the other bits.
        RecordBase2.SetBits(ref this.result, 15, (ushort)value);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ItemKind Kind() {
        return (ItemKind)(int)this.kind;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Kind(ItemKind value) {
        this.kind = (byte)value;
    }

    /// <summary>
    /// The flag accessors only read and assign the private booleans. Their values reach bytes 24
    /// and 25 only when WriteFields runs, and ReadFields overwrites all of them.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsEnabled() {
        return this.isEnabled;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsEnabled(bool value) {
        this.isEnabled = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsVisible() {
        return this.isVisible;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsVisible(bool value) {
        this.isVisible = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsLocked() {
        return this.isLocked;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsLocked(bool value) {
        this.isLocked = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsHidden() {
        return this.isHidden;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsHidden(bool value) {
        this.isHidden = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsReadOnly() {
        return this.isReadOnly;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsReadOnly(bool value) {
        this.isReadOnly = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsDeleted() {
        return this.isDeleted;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsDeleted(bool value) {
        this.isDeleted = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsDirty() {
        return this.isDirty;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsDirty(bool value) {
        this.isDirty = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsArchived() {
        return this.isArchived;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsArchived(bool value) {
        this.isArchived = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsSelected() {
        return this.isSelected;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsSelected(bool value) {
        this.isSelected = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsExpanded() {
        return this.isExpanded;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsExpanded(bool value) {
        this.isExpanded = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsPinned() {
        return this.isPinned;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsPinned(bool value) {
        this.isPinned = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsMarked() {
        return this.isMarked;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsMarked(bool value) {
        this.isMarked = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetMinSize() {
        return 32;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetFixedSize() {
        return 32;
    }

    /// <summary>
    /// Returns all 16 bits of level. After ReadFields this includes the bits of bytes 24 and 25
    /// that also fill the boolean flags.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ushort Level() {
        return this.level;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ushort ResultValue() {
        return this.result;
    }

    /// <summary>
    /// Takes the bits of level under mask 1792 and shifts them right by 8, giving 0 to 7. For
    /// example, level 0x0523 gives 0x0500 and then RecordLevel 5.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public RecordLevel Level2() {
        return (RecordLevel)(int)(RecordBase2.GetBits(this.level, 1792) >> 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Level(RecordLevel value) {
        // The value is shifted left by 8 to line up with mask 1792, so 5 becomes 0x0500. A value
        // above 7 reaches bits beyond the mask, and from 256 upward the ushort cast drops the
        // shifted high bits (256 becomes 0).
        RecordBase2.SetBits(ref this.level, 1792, (ushort)((int)value << 8));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint Checksum() {
        return this.checksum;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Checksum(uint value) {
        this.checksum = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public short Delta() {
        // delta is the only signed field. It is written with WriteInt16 at bytes 30 and 31 and
        // read back with ReadInt16.
        return this.delta;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Delta(short value) {
        this.delta = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public AlignMode Mode() {
        return (AlignMode)(int)this.mode;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Mode(AlignMode value) {
        this.mode = (byte)value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint Length() {
        return this.length;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Length(uint value) {
        this.length = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint Version() {
        return this.version;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Version(uint value) {
        this.version = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint Revision() {
        return this.revision;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Revision(uint value) {
        this.revision = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint Sequence() {
        return this.sequence;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Sequence(uint value) {
        this.sequence = value;
    }
}
