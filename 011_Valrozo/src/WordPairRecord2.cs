/*
 * Represents a fixed four-byte record of two 16-bit words, read and written through a
 * BinaryAccessor at a caller-supplied offset. GetSize reports four bytes, and WriteFields sets
 * dataSize to match.
 */
using System.IO;

internal class WordPairRecord2 : RecordBase2
{
    private const int LENGTH = 4;


    [FieldLayout(2, 2)]
    private ushort _reserved;


    [FieldLayout(0, 2)]
    private ushort _rwMac;

    public WordPairRecord2()
    {
        this.SetBytes(0xfb);
    }

    public WordPairRecord2( int size ) :
        base( size )
    {
        this.SetBytes(0xfb);
    }

    public WordPairRecord2( Stream biff, out int length ) :
        base( biff, out length )
    {
        this.SetBytes(0xfb);
    }

    internal override int GetSize( SerializationContext context )
    {
        return 4;
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        // LowerWord is written first at offset and UpperWord second at offset + 2. ReadFields uses
        // the same order, so any change to one method must be mirrored in the other.
        accessor.WriteUInt16(offset, this._rwMac);
        accessor.WriteUInt16(offset + 2, this._reserved);
        this.dataSize = 4;
    }

    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
        this._rwMac = accessor.ReadUInt16(offset);
        this._reserved = accessor.ReadUInt16(offset + 2);
    }

    /// <summary>
    /// UpperWord is the second stored word (offset + 2), and LowerWord below is the first.
    /// </summary>
    public ushort UpperWord
    {
        get
        {
            return this._reserved;
        }
        set
        {
            this._reserved = value;
        }
    }

    public ushort LowerWord
    {
        get
        {
            return this._rwMac;
        }
        set
        {
            this._rwMac = value;
        }
    }
}
