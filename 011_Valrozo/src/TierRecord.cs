/*
 * Holds a single 16-bit word that it exposes as a ZoomLevel, set to 3 in every constructor.
 * ReadFields and WriteFields move that word through a BinaryAccessor at the given offset, and each
 * size method reports two bytes.
 */
using System.IO;

internal class TierRecord : RecordBase2
{
    internal const int valueSize = 2;

    [FieldLayout(0, 2)]
    private ushort _ymult;

    public TierRecord()
    {
        // This default is the value WriteFields emits when Tier has never been assigned.
        this._ymult = 3;
        this.SetBytes(0x33);
    }

    public TierRecord( int size ) :
        base( size )
    {
        this._ymult = 3;
        this.SetBytes(0x33);
    }

    public TierRecord( Stream biff, out int length ) :
        base( biff, out length )
    {
        this._ymult = 3;
        this.SetBytes(0x33);
    }

    internal override int GetSize( SerializationContext context )
    {
        return valueSize;
    }

    public override void WriteFields( BinaryAccessor accessor, int offset, SerializationContext context )
    {
        accessor.WriteUInt16(offset, this._ymult);
        this.dataSize = 2;
    }

    public override void ReadFields( BinaryAccessor accessor, int offset, int length, SerializationContext context )
    {
        this._ymult = accessor.ReadUInt16(offset);
    }

    internal override int GetMinSize()            {
            return valueSize;
        }

    internal override int GetFixedSize()            {
            return valueSize;
        }

    public ZoomLevel Tier
    {
        get
        {
            // This is a plain cast with no range check, so a stored word that matches no named
            // ZoomLevel member still comes back unchanged.
            return (ZoomLevel) this._ymult;
        }
        set
        {
            this._ymult = (ushort) value;
        }
    }
}
