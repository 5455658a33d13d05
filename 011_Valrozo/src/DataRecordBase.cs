/// <summary>
/// Common base for cell records that begin with leftValue, rightValue and shortValue, and the width
/// of that block depends on the serialization context. In the Long context both ints take 4 bytes.
/// Other contexts write leftValue as an unsigned and rightValue as a signed 2-byte value.
/// shortValue follows as 2 bytes in every context. Subclasses place their own bytes right after
/// this block through WriteExtra and ReadExtra. WriteFields ends by storing GetSize in RecordSize,
/// so a subclass's GetSize override decides the recorded size.
/// </summary>
internal abstract class DataRecordBase : RecordBase2, CellAddress
{
    protected int rightValue;
    protected int leftValue;
    protected ushort shortValue;

    protected abstract void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context);
    protected abstract void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context);

    /// <summary>
    /// Long adds 4 bytes because leftValue and rightValue each grow from 2 to 4 bytes.
    /// </summary>
    internal override int GetSize(SerializationContext context)
    {
        int num = base.GetSize(context);
        if (context == SerializationContext.Long)
        {
            num += 4;
        }
        return num;
    }

    public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        if (context == SerializationContext.Long)
        {
            accessor.WriteInt32(offset, leftValue);
            offset += 4;
            accessor.WriteInt32(offset, rightValue);
            offset += 4;
        }
        else
        {
            // The narrowing casts wrap values outside the 16-bit ranges, so a leftValue of 70000
            // is written as 4464.
            accessor.WriteUInt16(offset, (ushort)leftValue);
            offset += 2;
            accessor.WriteInt16(offset, (short)rightValue);
            offset += 2;
        }
        accessor.WriteUInt16(offset, shortValue);
        offset += 2;
        WriteExtra(accessor, offset, context);
        RecordSize = GetSize(context);
    }

    public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
    {
        if (context == SerializationContext.Long)
        {
            leftValue = accessor.ReadInt32(offset);
            offset += 4;
            rightValue = accessor.ReadInt32(offset);
            offset += 4;
        }
        else
        {
            // In the short form leftValue comes back in 0 to 65535 and rightValue in -32768 to
            // 32767.
            leftValue = accessor.ReadUInt16(offset);
            offset += 2;
            rightValue = accessor.ReadInt16(offset);
            offset += 2;
        }
        shortValue = accessor.ReadUInt16(offset);
        offset += 2;
        ReadExtra(accessor, offset, context);
    }

    #region Accessors

    /// <summary>Column of the cell.</summary>
    public int RightValue()
    {
        return rightValue;
    }

    public void RightValue(int value)
    {
        rightValue = value;
    }

    /// <summary>Index of the cell's XF record.</summary>
    public ushort ShortValue()
    {
        return shortValue;
    }

    public void ShortValue(ushort value)
    {
        shortValue = value;
    }

    /// <summary>
    /// The interface setter stores its value into shortValue through ShortValue.
    /// </summary>
    void CellAddress.SetChecksum(ushort value)
    {
        ShortValue(value);
    }

    /// <summary>Row of the cell.</summary>
    public int LeftValue()
    {
        return leftValue;
    }

    public void LeftValue(int value)
    {
        leftValue = value;
    }

    public RecordKind2 Kind()
    {
        return GetKind();
    }

    RecordKind2 CellAddress.ek()
    {
        return ek();
    }

    RecordKind2 CellAddress.GetKind()
    {
        return GetKind();
    }

    #endregion Accessors

    protected DataRecordBase()
    {
    }
}
