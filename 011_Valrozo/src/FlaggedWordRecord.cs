/*
 * Holds a fixed four-byte record: a 16-bit word at offset 0, a flag that shares bit 0 of that
 * word, and a second 16-bit word at offset 2. ReadFields and WriteFields move these values between
 * the fields and a BinaryAccessor at a caller-supplied offset. All three size methods report four
 * bytes.
 */
using System.IO;

internal class FlaggedWordRecord : RecordBase2
{
    internal const int recordSize = 4;

    /// <summary>
    /// In the stored bytes this flag is bit 0 of the same word as _hes. On read, both fields take
    /// that bit; on write, this flag's value replaces it.
    /// </summary>
    [FieldLayout(0, 0, FieldKind.Packed)]
    private bool _fSelected;

    [FieldLayout(0, 2)]
    private ushort _hes;

    [FieldLayout(2, 2)]
    private ushort _cch;

    public FlaggedWordRecord()
    {
        this.SetBytes(0x1040);
    }

    public FlaggedWordRecord( int size ) :
        base( size )
    {
        this.SetBytes(0x1040);
    }

    public FlaggedWordRecord( Stream biff, out int length ) :
        base( biff, out length )
    {
        this.SetBytes(0x1040);
    }

    internal override int GetSize( SerializationContext context )
    {
        return 4;
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        accessor.WriteUInt16(offset, this._hes);
        // This must come after the WriteUInt16 above, because it overwrites bit 0 of the word just
        // written, so IsEnabled takes precedence over bit 0 of _hes.
        accessor.WriteBool(offset, this._fSelected, 0);
        accessor.WriteUInt16(offset + 2, this._cch);
        this.dataSize = 4;
    }

    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
        this._hes = accessor.ReadUInt16(offset);
        this._fSelected = accessor.HasBit(offset, 0);
        // The length argument is not checked, so the caller has to supply at least four bytes from
        // offset.
        this._cch = accessor.ReadUInt16(offset + 2);
    }

    public bool IsEnabled
    {
        get
        {
            return this._fSelected;
        }
        set
        {
            this._fSelected = value;
        }
    }

    internal override int GetMinSize()            {
            return 4;
        }

    internal override int GetFixedSize()            {
            return 4;
        }

    /// <summary>
    /// This is read-only, and after ReadFields its low bit equals IsEnabled, since both come from
    /// the same stored bit.
    /// </summary>
    public ushort FirstWord
    {
        get
        {
            return this._hes;
        }
    }

    public ushort SecondWord
    {
        get
        {
            return this._cch;
        }
        set
        {
            this._cch = value;
        }
    }
}
