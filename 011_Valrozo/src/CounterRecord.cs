/*
 * Defines three fixed-size binary records on RecordBase2. Each one sets its record identifier in
 * every constructor and moves its fields between the object and a BinaryAccessor at a given
 * offset. CounterRecord carries a 20-byte body of four 32-bit values, a 16-bit flag word with a
 * flag packed into its lowest bit, and a 16-bit trailer. EmptyRecord2 has no body, and
 * SingleWordRecord carries one 16-bit value. ReadFields and WriteFields walk the same offsets in
 * the same order, so a change to one needs the same change in the other.
 */
using System;
using System.IO;

internal class CounterRecord : RecordBase2
{
    /// <summary>
    /// Four 4-byte values plus two 2-byte words give 16 + 2 + 2 = 20 bytes, reported as the size,
    /// the minimum size and the fixed size.
    /// </summary>
    private const int LENGTH = 20;

    /// <summary>
    /// Bit 0 of the flag word at offset 16; it overlaps _flags rather than taking bytes of its own.
    /// </summary>
    [FieldLayout(16, 0, FieldKind.Packed)]
    private bool _isFlagged;

    [FieldLayout(0, 4, true)]
    private int _firstValue;

    [FieldLayout(4, 4, true)]
    private int _secondValue;

    [FieldLayout(8, 4, true)]
    private int _thirdValue;

    [FieldLayout(12, 4, true)]
    private int _fourthValue;

    [FieldLayout(16, 2)]
    private ushort _flags;

    [FieldLayout(18, 2)]
    private ushort _trailer;

    public CounterRecord()
    {
        // Every constructor sets the same identifier, so the record's type does not depend on
        // whether it is built empty, sized or read from a stream.
        this.SetBytes(0x1014);
    }

    public CounterRecord( int size ) :
        base( size )
    {
        this.SetBytes(0x1014);
    }

    public CounterRecord( Stream biff, out int length ) :
        base( biff, out length )
    {
        this.SetBytes(0x1014);
    }

    internal override int GetSize( SerializationContext context )
    {
        return LENGTH;
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        // Before writing, the four values are set to zero and every flag bit but bit 0 is cleared,
        // so these values and the upper flag bits read from a stream are not written back out.
        this._firstValue = this._secondValue = this._thirdValue = this._fourthValue = 0;
        this._flags &= 1;
        this.dataSize = this.GetSize(context);
        accessor.WriteInt32(offset, this._firstValue);
        offset += 4;
        accessor.WriteInt32(offset, this._secondValue);
        offset += 4;
        accessor.WriteInt32(offset, this._thirdValue);
        offset += 4;
        accessor.WriteInt32(offset, this._fourthValue);
        offset += 4;
        accessor.WriteUInt16(offset, this._flags);
        // This is written after the whole flag word at the same offset, so bit 0 ends up holding
        // IsFlagged.
        accessor.WriteBool(offset, this._isFlagged, 0);
        offset += 2;
        accessor.WriteUInt16(offset, this._trailer);
    }

    /// <summary>
    /// Reads the 20 bytes from offset without checking length; _isFlagged is taken from bit 0 of
    /// the same word as _flags.
    /// </summary>
    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
        this._firstValue = accessor.ReadInt32(offset);
        offset += 4;
        this._secondValue = accessor.ReadInt32(offset);
        offset += 4;
        this._thirdValue = accessor.ReadInt32(offset);
        offset += 4;
        this._fourthValue = accessor.ReadInt32(offset);
        offset += 4;
        this._flags = accessor.ReadUInt16(offset);
        this._isFlagged = accessor.HasBit(offset, 0);
        offset += 2;
        this._trailer = accessor.ReadUInt16(offset);
    }

    public ushort Trailer
    {
        get
        {
            return this._trailer;
        }
        set
        {
            if (value != this._trailer)
            {
                this._trailer = value;
            }
        }
    }

    public bool IsFlagged
    {
        get
        {
            return this._isFlagged;
        }
        set
        {
            this._isFlagged = value;
        }
    }

    internal override int GetMinSize()            {
            return LENGTH;
        }

    internal override int GetFixedSize()            {
            return LENGTH;
        }

    public ushort Flags
    {
        get
        {
            return this._flags;
        }
    }

    public int FirstValue
    {
        get
        {
            return this._firstValue;
        }
    }

    public int SecondValue
    {
        get
        {
            return this._secondValue;
        }
    }

    public int ThirdValue
    {
        get
        {
            return this._thirdValue;
        }
    }

    public int FourthValue
    {
        get
        {
            return this._fourthValue;
        }
    }
}

internal class EmptyRecord2 : RecordBase2
{
    public EmptyRecord2()
    {
        this.SetBytes(0x60);
    }

    public EmptyRecord2( int size ) :
        base( size )
    {
        this.SetBytes(0x60);
    }

    public EmptyRecord2( Stream biff, out int length ) :
        base( biff, out length )
    {
        this.SetBytes(0x60);
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        // There is no body: the data size is zero and reading leaves nothing to parse.
        this.dataSize = 0;
    }

    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
    }

    internal override int GetMinSize()            {
            return 0;
        }
}

internal class SingleWordRecord : RecordBase2
{
    private const int LENGTH = 2;

    [FieldLayout(0, 2)]
    private ushort _value;

    public SingleWordRecord()
    {
        this.SetBytes(0x1b7);
    }

    public SingleWordRecord( int size ) :
        base( size )
    {
        this.SetBytes(0x1b7);
    }

    public SingleWordRecord( Stream biff, out int length ) :
        base( biff, out length )
    {
        this.SetBytes(0x1b7);
    }

    internal override int GetSize( SerializationContext context )
    {
        return LENGTH;
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        accessor.WriteUInt16(offset, this._value);
        // The data size is the single 2-byte word just written.
        this.dataSize = LENGTH;
    }

    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
        this._value = accessor.ReadUInt16(offset);
    }

    public ushort Value
    {
        get
        {
            return this._value;
        }
        set
        {
            this._value = value;
        }
    }

    internal override int GetMinSize()            {
            return LENGTH;
        }

    internal override int GetFixedSize()            {
            return LENGTH;
        }
}
