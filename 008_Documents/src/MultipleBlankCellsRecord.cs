/*
 * Reads and writes a record holding a row, a first column, a variable-length list of index fields
 * and a last column. The list has no stored count: ReadBody takes its length from RecordSize minus
 * the bytes already read, and keeps the final field for the last column. The Row, ColumnFirst and
 * ColumnLast properties read and write through the underlying BitFields. These properties are also
 * registered as primary-key descriptors next to the raw fields.
 */
using System.Collections.Generic;

internal class MultipleBlankCellsRecord : BiffRecordSpecification
{
    [FieldId(2UL)]
    public BitField RowIndex;

    [FieldId(3UL)]
    public BitField ColumnFirstIndex;

    [FieldId(4UL)]
    public List<BitField> XfIndexes;

    [FieldId(5UL)]
    public BitField ColumnLastIndex;

    /// <summary>
    /// The property gets and sets its value through RowIndex. A NullReferenceException follows if
    /// RowIndex has not been read or assigned. The two column properties below behave the same way.
    /// </summary>
    public ushort? Row
    {
        get
        {
            return RowIndex.Value();
        }
        set
        {
            RowIndex.Value(value);
        }
    }

    public ushort? ColumnFirst
    {
        get
        {
            return ColumnFirstIndex.Value();
        }
        set
        {
            ColumnFirstIndex.Value(value);
        }
    }

    public ushort? ColumnLast
    {
        get
        {
            return ColumnLastIndex.Value();
        }
        set
        {
            ColumnLastIndex.Value(value);
        }
    }

    public MultipleBlankCellsRecord(RecordReader reader)
        : base(reader)
    {
    }

    public MultipleBlankCellsRecord()
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        RowIndex = new BitField(reader);
        ColumnFirstIndex = new BitField(reader);
        // The list is created before the size check, so a record with no body still has an empty
        // list and never a null one.
        XfIndexes = new List<BitField>();
        // With a missing or zero size no index fields are read, and ColumnLastIndex stays null.
        if (RecordSize.Value() != null && (RecordSize.Value() ?? 0) > 0)
        {
            // The bytes consumed are counted from the record's offset, so they include the type
            // and size as well as the row and first column.
            ulong consumed = reader.GetPosition() - GetOffset();
            // The 4 is added so that the total is measured on the same basis as the consumed
            // count.
            ulong total = (ulong)RecordSize.Value().Value + 4;
            // Clamping to 0 keeps the unsigned subtraction from wrapping around when more bytes
            // were consumed than the size allows.
            ulong remaining = total > consumed ? total - consumed : 0;
            // The loop budgets two bytes per entry and stops while at least two bytes remain,
            // leaving them for ColumnLastIndex. For example, with 8 bytes consumed and a size of
            // 12, the total is 16 and remaining is 8. The index i takes the values 0, 2 and 4,
            // giving three entries, and the last two bytes go to the last column.
            for (uint i = 0u; (ulong)i + 2 < remaining; i += 2u)
            {
                XfIndexes.Add(new BitField(reader));
            }
            ColumnLastIndex = new BitField(reader);
        }
    }

    public override void InitializeDefaults()
    {
        // The raw fields sit at positions 0 to 5. The three properties at 6 to 8 are registered as
        // primary-key descriptors under dotted names.
        SetAnnotations(new FieldDescriptor[9]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("rw", "rw", 2, typeof(BitField), new NotifyEventHandler(AccessRowIndex), new ComputeDelegate(AccessRowIndex)),
            new FieldDescriptor("colFirst", "colFirst", 3, typeof(BitField), new NotifyEventHandler(AccessColumnFirstIndex), new ComputeDelegate(AccessColumnFirstIndex)),
            new FieldDescriptor("rgixfe", "rgixfe", 4, typeof(List<BitField>), new NotifyEventHandler(AccessXfIndexes), new ComputeDelegate(AccessXfIndexes)),
            new FieldDescriptor("colLast", "colLast", 5, typeof(BitField), new NotifyEventHandler(AccessColumnLastIndex), new ComputeDelegate(AccessColumnLastIndex)),
            new PrimaryKeyFieldDescriptor("Row", "cell.row", 6, typeof(ushort), new NotifyEventHandler(AccessRow), new ComputeDelegate(AccessRow)),
            new PrimaryKeyFieldDescriptor("ColumnFirst", "cell.colFirst", 7, typeof(ushort), new NotifyEventHandler(AccessColumnFirst), new ComputeDelegate(AccessColumnFirst)),
            new PrimaryKeyFieldDescriptor("ColumnLast", "cell.colLast", 8, typeof(ushort), new NotifyEventHandler(AccessColumnLast), new ComputeDelegate(AccessColumnLast))
        });
    }

    /// <summary>
    /// Fields are written in read order, and the stored RecordSize is written as it is. Changing
    /// the number of XfIndexes does not update the size here.
    /// </summary>
    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(RowIndex);
        writer.Write(ColumnFirstIndex);
        if (XfIndexes != null)
        {
            foreach (BitField item in XfIndexes)
            {
                writer.Write(item);
            }
        }
        writer.Write(ColumnLastIndex);
    }

    private void AccessRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object AccessRecordType()
    {
        return RecordType;
    }

    private void AccessRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object AccessRecordSize()
    {
        return RecordSize;
    }

    private void AccessRowIndex(object value)
    {
        RowIndex = (BitField)value;
    }

    private object AccessRowIndex()
    {
        return RowIndex;
    }

    private void AccessColumnFirstIndex(object value)
    {
        ColumnFirstIndex = (BitField)value;
    }

    private object AccessColumnFirstIndex()
    {
        return ColumnFirstIndex;
    }

    private void AccessXfIndexes(object value)
    {
        XfIndexes = (List<BitField>)value;
    }

    private object AccessXfIndexes()
    {
        return XfIndexes;
    }

    private void AccessColumnLastIndex(object value)
    {
        ColumnLastIndex = (BitField)value;
    }

    private object AccessColumnLastIndex()
    {
        return ColumnLastIndex;
    }

    private void AccessRow(object value)
    {
        // A null value passes through the nullable cast and is handed on to the BitField setter.
        Row = (ushort?)value;
    }

    private object AccessRow()
    {
        return Row;
    }

    private void AccessColumnFirst(object value)
    {
        ColumnFirst = (ushort?)value;
    }

    private object AccessColumnFirst()
    {
        return ColumnFirst;
    }

    private void AccessColumnLast(object value)
    {
        ColumnLast = (ushort?)value;
    }

    private object AccessColumnLast()
    {
        return ColumnLast;
    }
}
