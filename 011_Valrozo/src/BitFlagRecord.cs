/*
 * Holds twelve boolean flags and a version number for an eight-byte record body, and moves them to
 * and from a stream. WriteBody writes the version first. It then hands each flag, with a fixed
 * index from 0 to 11, to the bits word and writes that word. ReadBody reads the same two values in
 * the same order and sets each flag from the same index. The setters change only the boolean
 * fields, so the bits word lags behind them until the next WriteBody.
 */
using System;
using System.Collections;
using System.IO;

internal class BitFlagRecord : Record
{
    private const int RecordSize = 8;
    private const int DefaultVersion = 2;
    /// <summary>
    /// Positions are byte and bit within the 8-byte body: byte 4 holds indices 0–7 of the bits word
    /// and byte 5 holds indices 8–11. For example, locked at byte 5 bit 2 is index 8 + 2 = 10, the
    /// index WriteBody and ReadBody use for it.
    /// </summary>
    [FieldLayout(5, 2, FieldKind.Packed)]
    private bool locked;
    [FieldLayout(4, 1, FieldKind.Packed)]
    private bool visible;
    [FieldLayout(5, 0, FieldKind.Packed)]
    private bool readOnly;
    [FieldLayout(4, 3, FieldKind.Packed)]
    private bool sealedFlag;
    [FieldLayout(4, 6, FieldKind.Packed)]
    private bool dirty;
    [FieldLayout(4, 7, FieldKind.Packed)]
    private bool hidden;
    [FieldLayout(4, 0, FieldKind.Packed)]
    private bool inherited;
    [FieldLayout(5, 1, FieldKind.Packed)]
    private bool persistent;
    [FieldLayout(4, 5, FieldKind.Packed)]
    private bool abstractFlag;
    [FieldLayout(5, 3, FieldKind.Packed)]
    private bool defaultFlag;
    [FieldLayout(4, 4, FieldKind.Packed)]
    private bool expanded;
    [FieldLayout(4, 2, FieldKind.Packed)]
    private bool enabled;
    /// <summary>
    /// The version fills the first four bytes of the body and bits the next four, which gives the
    /// fixed size of 8.
    /// </summary>
    [FieldLayout(0, 4, true)]
    private int version;
    [FieldLayout(4, 4)]
    private uint bits;
    public BitFlagRecord(Record parent)
        : base(parent)
    {
        // A new record passes 2 here; the other constructor takes its state from data and offset
        // instead.
        this.i(2);
    }
    public BitFlagRecord(Record parent, byte[] data, int offset)
        : base(parent, data, offset)
    {
    }
    /// <summary>
    /// The size doesn't depend on the context: four bytes of version plus four bytes of bits.
    /// </summary>
    internal override int GetRecordSize(SerializationContext context)
    {
        return 8;
    }
    public override void WriteBody(Stream stream, int offset, ArrayList first, ArrayList second)
    {
        // Version goes out first and bits second; ReadBody reads them back in this order, so
        // changing one side requires changing the other.
        Record.a(stream, this.version);
        // Indices 0 to 11 must match the ones ReadBody uses, or flags would come back swapped. The
        // bits field itself is passed by reference, so Bits() afterwards returns the word that was
        // written.
        Record.a(ref this.bits, this.inherited, 0);
        Record.a(ref this.bits, this.visible, 1);
        Record.a(ref this.bits, this.enabled, 2);
        Record.a(ref this.bits, this.sealedFlag, 3);
        Record.a(ref this.bits, this.expanded, 4);
        Record.a(ref this.bits, this.abstractFlag, 5);
        Record.a(ref this.bits, this.dirty, 6);
        Record.a(ref this.bits, this.hidden, 7);
        Record.a(ref this.bits, this.readOnly, 8);
        Record.a(ref this.bits, this.persistent, 9);
        Record.a(ref this.bits, this.locked, 10);
        Record.a(ref this.bits, this.defaultFlag, 11);
        Record.a(stream, this.bits);
        // dataSize is set to the same 8 bytes that GetRecordSize reports.
        this.dataSize = 8;
        return;
    }
    public override void ReadBody(Stream stream)
    {
        this.version = Record.d(stream);
        this.bits = Record.b(stream);
        // Every flag is overwritten from the word just read, using the same index it was written
        // with.
        this.inherited = RecordBase2.a(this.bits, 0);
        this.visible = RecordBase2.a(this.bits, 1);
        this.enabled = RecordBase2.a(this.bits, 2);
        this.sealedFlag = RecordBase2.a(this.bits, 3);
        this.expanded = RecordBase2.a(this.bits, 4);
        this.abstractFlag = RecordBase2.a(this.bits, 5);
        this.dirty = RecordBase2.a(this.bits, 6);
        this.hidden = RecordBase2.a(this.bits, 7);
        this.readOnly = RecordBase2.a(this.bits, 8);
        this.persistent = RecordBase2.a(this.bits, 9);
        this.locked = RecordBase2.a(this.bits, 10);
        this.defaultFlag = RecordBase2.a(this.bits, 11);
        return;
    }
    public bool IsLocked()
    {
        return this.locked;
    }
    /// <summary>
    /// Setters change only the boolean field; the bits word is not updated until WriteBody runs.
    /// </summary>
    public void SetLocked(bool value)
    {
        this.locked = value;
    }
    public bool IsVisible()
    {
        return this.visible;
    }
    public void SetVisible(bool value)
    {
        this.visible = value;
    }
    public bool IsReadOnly()
    {
        return this.readOnly;
    }
    public void SetReadOnly(bool value)
    {
        this.readOnly = value;
    }
    public bool IsSealed()
    {
        return this.sealedFlag;
    }
    public void SetSealed(bool value)
    {
        this.sealedFlag = value;
    }
    public bool IsDirty()
    {
        return this.dirty;
    }
    public void SetDirty(bool value)
    {
        this.dirty = value;
    }
    public bool IsHidden()
    {
        return this.hidden;
    }
    public void SetHidden(bool value)
    {
        this.hidden = value;
    }
    public bool IsInherited()
    {
        return this.inherited;
    }
    public void SetInherited(bool value)
    {
        this.inherited = value;
    }
    public bool IsPersistent()
    {
        return this.persistent;
    }
    public void SetPersistent(bool value)
    {
        this.persistent = value;
    }
    public bool IsAbstract()
    {
        return this.abstractFlag;
    }
    public void SetAbstract(bool value)
    {
        this.abstractFlag = value;
    }
    public bool IsDefault()
    {
        return this.defaultFlag;
    }
    public void SetDefault(bool value)
    {
        this.defaultFlag = value;
    }
    public bool IsExpanded()
    {
        return this.expanded;
    }
    public void SetExpanded(bool value)
    {
        this.expanded = value;
    }
    public bool IsEnabled()
    {
        return this.enabled;
    }
    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }
    /// <summary>
    /// Returns the word as last read by ReadBody or written by WriteBody, which can differ from the
    /// current flag fields.
    /// </summary>
    public uint Bits()
    {
        return this.bits;
    }
    /// <summary>The shape type (the record's instance).</summary>
    public int Kind()
    {
        return this.y();
    }

    public int Version()
    {
        return this.version;
    }
    /// <summary>
    /// WriteBody writes whatever value is set here, without any range check.
    /// </summary>
    public void SetVersion(int value)
    {
        this.version = value;
    }
}
