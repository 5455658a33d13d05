/*
 * Serializes a fixed six-byte record of three 16-bit words, written and read in the order kind,
 * middle word, last word at offsets 0, 2 and 4, matching their FieldLayout attributes. Every
 * constructor calls z(0x1027), and all three size methods return 6.
 */
using System.IO;

internal class ThreeWordRecord : RecordBase2
{
    /// <summary>
    /// Three two-byte words make six bytes; the size methods repeat the literal value.
    /// </summary>
    internal const int RecordSize = 6;
    [FieldLayout(2, 2)]
    private ushort middleWord;
    [FieldLayout(4, 2)]
    private ushort lastWord;
    [FieldLayout(0, 2)]
    private ushort kind;

    public ThreeWordRecord()
    {
        this.z(0x1027);
    }

    public ThreeWordRecord(int num) : base(num)
    {
        this.z(0x1027);
    }

    public ThreeWordRecord(Stream stream, out int num) : base(stream, out num)
    {
        this.z(0x1027);
    }

    internal override int GetSize(SerializationContext A_0)
    {
        return 6;
    }

    /// <summary>
    /// Sets dataSize before writing, then moves startAt forward two bytes per word.
    /// </summary>
    public override void WriteFields(BinaryAccessor rx, int startAt, SerializationContext context)
    {
        this.dataSize = this.GetSize(context);
        rx.WriteUInt16(startAt, this.kind);
        startAt += 2;
        rx.WriteUInt16(startAt, this.middleWord);
        startAt += 2;
        rx.WriteUInt16(startAt, this.lastWord);
    }

    /// <summary>
    /// Reads exactly six bytes from startAt and ignores num2.
    /// </summary>
    public override void ReadFields(BinaryAccessor rx, int startAt, int num2, SerializationContext context)
    {
        this.kind = rx.ReadUInt16(startAt);
        startAt += 2;
        this.middleWord = rx.ReadUInt16(startAt);
        startAt += 2;
        this.lastWord = rx.ReadUInt16(startAt);
    }

    public ushort LastWord
    {
        get
        {
            return this.lastWord;
        }
        set
        {
            this.lastWord = value;
        }
    }

    /// <summary>
    /// The stored word is cast to Encoding2 without a range check, so any ushort value round-trips.
    /// </summary>
    public Encoding2 Kind
    {
        get
        {
            return (Encoding2) this.kind;
        }
        set
        {
            this.kind = (ushort) value;
        }
    }

    internal override int GetMinSize()
    {
        return 6;
    }

    internal override int GetFixedSize()
    {
        return 6;
    }

    public ushort MiddleWord
    {
        get
        {
            return this.middleWord;
        }
        set
        {
            this.middleWord = value;
        }
    }
}
