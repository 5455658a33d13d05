/// <summary>
/// Cell record of type 515 that appends one 8-byte double to the base's 6-byte block, for a fixed
/// 14 bytes, or 18 in the Long context. ReadDoubleAt pulls the number straight from a buffer
/// without building a record.
/// </summary>
internal class DoubleRecord2 : DataRecordBase, IMeasurable
{
    private const int FixedLength = 14;

    [FieldLayout(6, 8, FieldKind.Double)]
    private double number;

    public DoubleRecord2()
    {
        SetRecordType(515);
    }

    internal override int GetSize(SerializationContext context)
    {
        // This replaces base.GetSize rather than extending it, so only these counts apply.
        int size = FixedLength;
        if (context == SerializationContext.Long)
        {
            size += 4;
        }
        return size;
    }

    protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        accessor.WriteDouble(offset, number);
    }

    protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        number = accessor.ReadDouble(offset);
    }

    /// <summary>
    /// Skips 10 bytes, plus 4 more unless the context is Default2, so offset 0 in the Long context
    /// reads the double at 14.
    /// </summary>
    internal static double ReadDoubleAt(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        offset += 10;
        if (context != SerializationContext.Default2)
        {
            offset += 4;
        }
        return accessor.ReadDouble(offset);
    }

    #region Accessors

    public double DoubleValue => number;

    double IMeasurable.IsFraction()
    {
        return DoubleValue;
    }

    internal override int GetFixedSize() => FixedLength;

    internal override int GetMinSize() => FixedLength;

    internal override int GetMaxSize() => FixedLength;

    public double Value
    {
        get
        {
            return number;
        }
        set
        {
            number = value;
        }
    }

    #endregion Accessors
}
