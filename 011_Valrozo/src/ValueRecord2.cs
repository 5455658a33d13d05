/*
 * Holds a four-byte fixed header (an id byte, a data-type byte and a 16-bit count) and a list of
 * values. It has helpers that encode and decode typed values in the raw byte buffer, where each
 * value begins with one ValueType byte followed by its payload. Prepare and Restore do nothing
 * here, so this class never copies the header fields or Items into or out of m_pBytes.
 */
using System;
using System.Collections;
using System.IO;

internal class ValueRecord2 : RecordBase
{
    /// <summary>
    /// These are the codes stored in each value's leading type byte, mapping to double, string,
    /// bool and byte payloads.
    /// </summary>
    private enum ValueType : int
    {
        Boolean = 4,
        Byte = 0x10,
        Double = 1,
        String = 2
    }

    private const string UNKNOWN_DATA_TYPE = "Unknown data type";
    private const int LENGTH = 4;
    private ArrayList _values;


    [FieldLayout(1, 1)]
    private byte enDataType;


    [FieldLayout(0, 1)]
    private byte id;


    [FieldLayout(2, 2)]
    private ushort _cch;

    public ValueRecord2()
    {
        this._values = new ArrayList();
        this.SetBytes(90);
    }

    public ValueRecord2( int size ) :
        base( size )
    {
        this._values = new ArrayList();
        this.SetBytes(90);
    }

    public ValueRecord2( Stream biff, out int length ) :
        base( biff, out length )
    {
        this._values = new ArrayList();
        this.SetBytes(90);
    }

    /// <summary>
    /// Reads the type byte at index, then its payload, and leaves index just past what it consumed.
    /// For example, type byte 1 at index 10 yields a double from bytes 11 to 18 and leaves index at
    /// 19.
    /// </summary>
    private object ParseValue(ref int index)
    {
        object obj2 = null;
        ValueType type = (ValueType) this.m_pBytes[index++];
        switch (type)
        {
            case ValueType.Double:
                // BitConverter reads the eight bytes in the machine's native byte order.
                obj2 = BitConverter.ToDouble(this.m_pBytes, index);
                index += 8;
                return obj2;

            case ValueType.String:
                int num;
                // GetString reports through num how many bytes it consumed, and index advances by
                // that amount.
                obj2 = this.GetString(index, out num);
                index += num;
                return obj2;

            case ValueType.Boolean:
                // Any payload byte other than 1 decodes as false.
                obj2 = this.m_pBytes[index] == 1;
                index += 1;
                return obj2;

            case ValueType.Byte:
                obj2 = this.m_pBytes[index];
                index += 1;
                return obj2;
        }
        // Any type byte that is not one of the four ValueType codes ends up here.
        throw new ChartStateException();
    }

    private static readonly byte[] TERMINATOR = new byte[ 6 ];

    public override void Prepare( SerializationContext context )
    {
        // Do nothing.
    }

    public override void Restore()
    {
        // Do nothing.
    }

    /// <summary>
    /// Writes the type byte and then the value, starting at offset, and returns an offset. Null is
    /// rejected before the updating flag changes, and the previous updating state is put back after
    /// writing. A bool or byte is followed by six zero bytes: true at offset 20 gives type 4 at 20,
    /// 1 at 21, zeros at 22 to 27, and a return of 28.
    /// </summary>
    private int PutValue( int offset, object value )
    {
        if (value == null)
        {
            int errno = 5;
            throw new ArgumentNullException(Module.Decode("", errno));
        }
        bool wasUpdating = this.IsUpdating();
        this.SetUpdating(true);
        if (value is double)
        {
            this.SetBiffData(offset++, (byte) ValueType.Double);
            this.SetBiffData(offset, (double) value);
        }
        else if (value is string)
        {
            this.SetBiffData(offset++, (byte) ValueType.String);
            this.SetBiffData(offset, (string) value);
        }
        else if (value is bool)
        {
            this.SetBiffData(offset++, (byte) ValueType.Boolean);
            this.SetBiffData(offset++, (bool) value ? ((byte)1) : ((byte)0));
            this.SetBiffData(offset, TERMINATOR);
            offset += TERMINATOR.Length;
        }
        else if (value is byte)
        {
            this.SetBiffData(offset++, (byte) ValueType.Byte);
            this.SetBiffData(offset++, (byte) value);
            this.SetBiffData(offset, TERMINATOR);
            offset += TERMINATOR.Length;
        }
        else
        {
            int errno2 = 5;
            throw new ArgumentOutOfRangeException(Module.Decode("", errno2));
        }
        this.SetUpdating(wasUpdating);
        return offset;
    }

    public byte ValueKind
    {
        get { return this.enDataType; }
        set { this.enDataType = value; }
    }

    public byte TypeCode
    {
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// The fixed size of 4 covers exactly the id, data-type and count fields at offsets 0 to 3.
    /// </summary>
    internal override int GetFixedSize()    { return LENGTH; }

    internal override bool IsFixedWidth
    {
        get { return true; }
    }

    public ushort Length
    {
        get { return this._cch; }
        set { this._cch = value; }
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers add and remove values directly.
    /// </summary>
    public ArrayList Items
    {
        get { return this._values; }
    }
}
