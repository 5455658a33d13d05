/// <summary>
/// Holds one unsigned 16-bit value as a record body that is always two bytes long. GetSize,
/// GetMinSize and GetFixedSize each report 2; WriteFields writes the value at the given position
/// and sets dataSize to 2, and ReadFields reads it back from startpos, leaving endpos and the
/// context unused. Each of the three constructors passes 43 to z after the base constructor runs.
/// </summary>
internal class IndexRecord : RecordBase2
{
    /// <summary>Represents the size, in bytes, of the
    /// <see cref="IndexRecord"/> internal structure.
    /// </summary>
    private const int DataSize = 2;

    [FieldLayout(0, 2)]
    private ushort value;

    public IndexRecord()
    {
        // Set Record ID
        this.z(43);
    }

    public IndexRecord(int obid)
        : base(obid)
    {
        // Set Record ID
        this.z(43);
    }

    public IndexRecord(System.IO.Stream input, out int count)
        : base(input, out count)
    {
        // Set Record ID
        this.z(43);
    }

    internal override int GetSize(SerializationContext context)
    {
        return 2;
    }

    public override void WriteFields(BinaryAccessor writer, int pos, SerializationContext context)
    {
        writer.WriteUInt16(pos, this.value);
        base.dataSize = 2;
    }

    public override void ReadFields(BinaryAccessor reader, int startpos, int endpos, SerializationContext context)
    {
        this.value = reader.ReadUInt16(startpos);
    }

    public ushort Value()
    {
        return this.value;
    }

    public void Value(ushort value)
    {
        this.value = value;
    }

    internal override int GetMinSize()
    {
        return 2;
    }

    internal override int GetFixedSize()
    {
        return 2;
    }
}
