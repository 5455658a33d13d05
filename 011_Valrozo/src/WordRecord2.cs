internal class WordRecord2 : RecordBase2
{
    /// <summary>
    /// Specifies the size, in bytes, of internal structure.
    /// </summary>
    private const int DataSize = 2;

    /// <summary> Internal to object record body content.  </summary>
    [FieldLayout(0, 2)]
    private ushort value;

    public WordRecord2()
    {
        // Set Record ID
        this.value = 1;
        this.z(130);
    }

    public WordRecord2(int obid)
        : base(obid)
    {
        // Set Record ID
        this.value = 1;
        this.z(130);
    }

    public WordRecord2(System.IO.Stream input, out int count)
        : base(input, out count)
    {
        // Set Record ID
        this.value = 1;
        this.z(130);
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

    /// <summary>
    /// Gets the size, in bytes, of structure.
    /// </summary>
    internal override int GetMinSize()
    {
        return 2;
    }

    internal override int GetFixedSize()
    {
        return 2;
    }
}
