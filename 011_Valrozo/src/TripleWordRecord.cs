/*
 * Represents a fixed six-byte record made of three consecutive 16-bit words at offsets 0, 2 and 4,
 * read and written through a BinaryAccessor. The constructors preset the middle word to 55.
 * WriteFields resets all three words to 0, 55 and 0 before writing, so the bytes it emits do not
 * depend on values set through the properties.
 */
using System.IO;

internal class TripleWordRecord : RecordBase2
{
    private const ushort DEFAULT_CB = 55;

    [FieldLayout(0, 2)]
    private ushort _ft;


    [FieldLayout(2, 2)]
    private ushort _cb;


    [FieldLayout(4, 2)]
    private ushort _res1;

    public TripleWordRecord()
    {
        this._cb = DEFAULT_CB;
        this.SetBytes(0xef);
    }

    public TripleWordRecord( int size ) :
        base( size )
    {
        this._cb = DEFAULT_CB;
        this.SetBytes(0xef);
    }

    public TripleWordRecord( Stream biff, out int length ) :
        base( biff, out length )
    {
        this._cb = DEFAULT_CB;
        this.SetBytes(0xef);
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        // This overwrites whatever FirstWord, SecondWord and ThirdWord held, so after a write the
        // properties read back 0, 55 and 0.
        this._ft = 0;
        this._cb = DEFAULT_CB;
        this._res1 = 0;
        accessor.WriteUInt16(offset, this._ft);
        offset += 2;
        accessor.WriteUInt16(offset, this._cb);
        offset += 2;
        accessor.WriteUInt16(offset, this._res1);
    }

    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
        // Reads the three words in order, moving offset two bytes each time; length is not
        // checked, so at least six bytes must follow offset.
        this._ft = accessor.ReadUInt16(offset);
        offset += 2;
        this._cb = accessor.ReadUInt16(offset);
        offset += 2;
        this._res1 = accessor.ReadUInt16(offset);
    }

    internal override int GetMinSize()            {
            return 6;
        }

    internal override int GetFixedSize()            {
            return 6;
        }

    public ushort FirstWord
    {
        get
        {
            return this._ft;
        }
        set
        {
            this._ft = value;
        }
    }

    public ushort SecondWord
    {
        get
        {
            return this._cb;
        }
        set
        {
            this._cb = value;
        }
    }

    public ushort ThirdWord
    {
        get
        {
            return this._res1;
        }
        set
        {
            this._res1 = value;
        }
    }
}
