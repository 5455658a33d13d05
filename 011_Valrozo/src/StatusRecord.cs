/// <summary>
/// Represents a two-byte record body that keeps six flags in one bit field and converts it to and
/// from a BinaryAccessor. WriteFields and ReadFields move the whole field as a single ushort at the
/// given offset. Each Is pair tests, sets or clears one bit of it. Every constructor assigns record
/// id 4108 after the base constructor runs.
/// </summary>
internal class StatusRecord : RecordBase2 {
    /// <summary>
    /// Matches the constant 2 returned by GetSize, which does not depend on context.
    /// </summary>
    private const int DataSize = 2;
    [FieldLayout(0, 2)]
    private StatusRecord.StatusFlags flags;

    public StatusRecord() {
        this.SetRecordId(4108);
    }

    public StatusRecord(int id) : base(id) {
        this.SetRecordId(4108);
    }

    public StatusRecord(System.IO.Stream stream, out int bytesRead) : base(stream, out bytesRead) {
        this.SetRecordId(4108);
    }

    internal override int GetSize(SerializationContext context) {
        return 2;
    }

    public override void WriteFields(BinaryAccessor writer, int offset, SerializationContext context) {
        // ByteCount is set before the write. The ushort cast keeps all sixteen bits, so bits
        // outside the named flags are written out as well.
        this.ByteCount = this.GetSize(context);
        writer.WriteUInt16(offset, (ushort)this.flags);
    }

    public override void ReadFields(BinaryAccessor reader, int offset, int size, SerializationContext context) {
        // Reads exactly two bytes and ignores size. Unnamed bits 6 to 15 are kept in flags and
        // returned by RawFlags.
        this.flags = (StatusRecord.StatusFlags)reader.ReadUInt16(offset);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ushort RawFlags() {
        return (ushort)this.flags;
    }

    /// <summary>
    /// Each getter masks one bit. For example, flags 0x0011 report IsEnabled and IsLocked as true
    /// and the other four as false.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsEnabled() {
        return (this.flags & StatusRecord.StatusFlags.Enabled) != StatusRecord.StatusFlags.None;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsEnabled(bool value) {
        // Setting ORs the bit in, and clearing ANDs with its complement, so every other bit is
        // left as it was. IsArchived(false) on 0x0031 leaves 0x0011.
        if (value) {
            this.flags |= StatusRecord.StatusFlags.Enabled;
            return;
        }
        this.flags &= ~StatusRecord.StatusFlags.Enabled;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsArchived() {
        return (this.flags & StatusRecord.StatusFlags.Archived) != StatusRecord.StatusFlags.None;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsArchived(bool value) {
        if (value) {
            this.flags |= StatusRecord.StatusFlags.Archived;
            return;
        }
        this.flags &= ~StatusRecord.StatusFlags.Archived;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsLocked() {
        return (this.flags & StatusRecord.StatusFlags.Locked) != StatusRecord.StatusFlags.None;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsLocked(bool value) {
        if (value) {
            this.flags |= StatusRecord.StatusFlags.Locked;
            return;
        }
        this.flags &= ~StatusRecord.StatusFlags.Locked;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsHidden() {
        return (this.flags & StatusRecord.StatusFlags.Hidden) != StatusRecord.StatusFlags.None;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsHidden(bool value) {
        if (value) {
            this.flags |= StatusRecord.StatusFlags.Hidden;
            return;
        }
        this.flags &= ~StatusRecord.StatusFlags.Hidden;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsVisible() {
        return (this.flags & StatusRecord.StatusFlags.Visible) != StatusRecord.StatusFlags.None;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsVisible(bool value) {
        if (value) {
            this.flags |= StatusRecord.StatusFlags.Visible;
            return;
        }
        this.flags &= ~StatusRecord.StatusFlags.Visible;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsPinned() {
        return (this.flags & StatusRecord.StatusFlags.Pinned) != StatusRecord.StatusFlags.None;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void IsPinned(bool value) {
        if (value) {
            this.flags |= StatusRecord.StatusFlags.Pinned;
            return;
        }
        this.flags &= ~StatusRecord.StatusFlags.Pinned;
    }

    [System.Flags]
    private enum StatusFlags {
        Enabled = 1,
        Archived = 32,
        Locked = 16,
        None = 0,
        Hidden = 4,
        Visible = 2,
        Pinned = 8
    }
}
