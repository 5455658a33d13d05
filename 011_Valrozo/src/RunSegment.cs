using System;
using System.Collections;
using System.Data;

/// <summary>	
/// Provides an indexed set of packed numeric cells that share one row.
/// </summary>
internal class RunSegment : DataRecordBase, IWorksheetCollection
{
    /// <summary>
    /// Represents the length of one entry.
    /// </summary>
    internal const int EntrySize = 6;

    /// <summary>
    /// Length of the header.
    /// </summary>
    internal const int HeaderSize = 6;

    /// <summary>
    /// Holds the other parts of the MULRK record.
    /// </summary>
    private ArrayList entries;
    private int lastColumn;

    /// <summary>
    /// Creates an instance of the MULRK class.
    /// </summary>
    public RunSegment()
    {
        z(189);
    }

    private CellAddress Slice(int first, int last)
    {
        if (first > last)
            return null;

        if (first == last)
            return CreateCell(first);

        RunSegment segment = (RunSegment)RecordFactory2.Create(RecordKind2.@do);
        segment.rightValue = first;
        segment.lastColumn = last;
        segment.leftValue = leftValue;
        int count = last - first + 1;
        ArrayList list = new ArrayList(count);
        segment.entries = list;
        for (int w = 0, source = first - rightValue; w < count; w++, source++)
            list.Add(entries[source]);
        return segment;
    }

    private CellAddress CreateCell(int column)
    {
        FloatingValue m = (FloatingValue)RecordFactory2.Create(RecordKind2.Ephemeral);

        PackedEntry n = (PackedEntry)entries[column - rightValue];
        ((DataRecordBase)m).ShortValue(n.Key());
        m.LeftValue(n.Value());
        ((DataRecordBase)m).LeftValue(((DataRecordBase)this).LeftValue());
        ((DataRecordBase)m).RightValue(column);
        return m;
    }

    private PackedEntry ToEntry(FloatingValue cell)
    {
        if (cell == null)
            throw new ArgumentNullException("");

        return new PackedEntry(((DataRecordBase)cell).ShortValue(), cell.RawBits());
    }

    public int ComputeLength(SerializationContext context)
    {
        int s = 14;
        if (context == SerializationContext.Long)
        {
            s += 4;
        }

        return s;
    }

    int IWorksheetCollection.GetSize(SerializationContext context)
    {
        return ComputeLength(context);
    }

    /// <summary>
    /// Returns the byte length to this record.
    /// </summary>
    internal override int GetSize(SerializationContext context)
    {
        int s = entries.Count * 6 + 6;
        if (context == SerializationContext.Long)
        {
            s += 6;
        }

        return s;
    }

    /// <summary>
    /// The record bytes to store this record into a worksheet.
    /// </summary>
    protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        dataSize = ((RecordBase2)this).GetSize(context);
        offset -= 2;

        int s = 0;
        int t = entries.Count;
        while (s < t)
        {
            PackedEntry u = (PackedEntry)entries[s];
            accessor.WriteUInt16(offset, u.Key());
            accessor.WriteInt32(offset + 2, u.Value());
            s++;
            offset += EntrySize;
        }

        if (context == SerializationContext.Long)
        {
            accessor.WriteInt32(offset, lastColumn);
        }
        else
        {
            accessor.WriteUInt16(offset, (UInt16)lastColumn);
        }
    }

    /// <summary>
    /// Sets the attributes of this record to the values of another cell.
    /// </summary>
    /// <param name="cell">The cell to copy.</param>
    public void Merge(CellAddress cell)
    {
        if (cell.ek() == ek())
        {
            Join((RunSegment)cell);
        }
        else
        {
            AddCell(cell);
        }
    }

    void IWorksheetCollection.Append(CellAddress cell)
    {
        Merge(cell);
    }

    /// <summary>
    /// Adds a single cell to this record.
    /// </summary>
    /// <param name="cell">The cell to add.</param>
    public void AddCell(CellAddress cell)
    {
        int s;
        int t;
        UInt16 u;

        if (cell.ek() != RecordKind2.Ephemeral)
        {
            throw new ArgumentOutOfRangeException("");
        }

        s = cell.RightValue();
        t = cell.LeftValue();
        u = cell.ShortValue();

        if (entries == null || entries.Count == 0) // this is the first cell
        {
            if (entries == null)
            {
                entries = new ArrayList();
            }
            PackedEntry w = ToEntry((FloatingValue)cell);
            entries.Add(w);
            leftValue = cell.LeftValue(); // set the XFIndex.
            lastColumn = rightValue = cell.RightValue(); // set the lastColumnIndex to the same column value.
            return;
        }

        if (((DataRecordBase)this).LeftValue() != t)
        {
            throw new ArgumentOutOfRangeException("");
        }

        if (s >= rightValue && s <= lastColumn)
        {
            int v = s - rightValue;
            PackedEntry tmp = (PackedEntry)entries[v];
            tmp.Key(u);
            tmp.Value(((FloatingValue)cell).RawBits());
            return;
        }
        if (s == rightValue - 1) // the one immediately before the first column.
        {
            PackedEntry w = ToEntry((FloatingValue)cell);
            entries.Insert(0, w);
            rightValue--;
            return;
        }
        if (s == lastColumn + 1) // the one immediately following the last column.
        {
            PackedEntry w = ToEntry((FloatingValue)cell);
            entries.Add(w);
            lastColumn++;
            return;
        }

        throw new ArgumentOutOfRangeException("");
    }

    private void Join(RunSegment other)
    {
        if (other == null)
            throw new ArgumentNullException("");

        if (((DataRecordBase)other).LeftValue() != leftValue) //the XF is the same?
            throw new ArgumentOutOfRangeException("", "");

        if (other.Start() == this.ShortValue() + 1)
        {
            // Set the lastIndex to the last column of the other record.
            lastColumn = other.ShortValue();
            entries.AddRange(other.entries);
            return;
        }

        if (other.ShortValue() + 1 == this.Start())
        {
            rightValue = other.rightValue;
            entries.InsertRange(0, other.entries);
            return;
        }

        throw new ArgumentException("");
    }

    /// <summary>
    /// Sets the attributes of this record to the values taken from an 
    /// array of bytes and of an offset.
    /// </summary>
    /// <param name="accessor">The array of bytes.</param>
    /// <param name="offset">The offset of the start in the array of bytes.</param>
    /// <param name="context">The container of the offset.</param>
    protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
    {
        offset -= 2;
        int t = bc() - HeaderSize;

        if (context == SerializationContext.Long)
        {
            t -= 6;
        }

        t /= EntrySize;

        if (t < 0 || bc() % EntrySize != 0)
        {
            throw new DataException();
        }

        entries = new ArrayList(t);

        int s = offset;
        for (int u = 0; u < t; u++)
        {
            entries.Add(new PackedEntry(accessor.ReadUInt16(s), accessor.ReadInt32(s + 2)));
            s += EntrySize;
        }

        if (context == SerializationContext.Long)
        {
            lastColumn = accessor.ReadInt32(s);
        }
        else
        {
            lastColumn = accessor.ReadUInt16(s);
        }

        if ((long)lastColumn - rightValue + 1 != entries.Count)
        {
            throw new DataException();
        }
    }

    /// <summary>
    /// Returns an array of single cells representing this record.
    /// </summary>
    /// <param name="flag">Not used.</param>
    /// <returns>An array of single cells.</returns>
    public RecordBase2[] GetItems(bool flag)
    {
        RecordBase2[] m = new RecordBase2[lastColumn - rightValue + 1];

        int n = rightValue;
        int o = 0;

        while (n <= lastColumn)
        {
            CellAddress w = CreateCell(n);
            m[o] = (RecordBase2)w;
            n++;
            o++;
        }
        return m;
    }

    /// <summary>
    /// Splits this record into two parts around the given column,
    /// which is left out of both parts.
    /// </summary>
    /// <param name="column">The column index for the split.</param>
    /// <returns>An array of one record or of two parts.</returns>
    public CellAddress[] Split(int column)
    {
        if (column < rightValue)
        {
            CellAddress[] m = new CellAddress[1];
            m[0] = this;
            return m;
        }

        if (column > lastColumn)
        {
            CellAddress[] m = new CellAddress[1];
            m[0] = this;
            return m;
        }

        CellAddress o = null;
        CellAddress w = null;
        o = Slice(rightValue, column - 1);
        w = Slice(column + 1, lastColumn);
        CellAddress[] tmp = new CellAddress[2];
        tmp[0] = o;
        tmp[1] = w;
        return tmp;
    }

    CellAddress[] IWorksheetCollection.GetAddresses(int column)
    {
        return Split(column);
    }

    /// <summary>
    /// Gets the first column index.
    /// </summary>
    public int Start()
    {
        return rightValue;
    }

    int IWorksheetCollection.RecordSize()
    {
        return Start();
    }

    /// <summary>
    /// Sets the first column index.
    /// </summary>
    public void RightValue(int column)
    {
        rightValue = column;
    }

    void IWorksheetCollection.Split(int column)
    {
        RightValue(column);
    }

    /// <summary>
    /// Returns the last column index.
    /// </summary>
    public int ShortValue()
    {
        return lastColumn;
    }

    int IWorksheetCollection.Start()
    {
        return ShortValue();
    }

    /// <summary>
    /// Sets the last column index.
    /// </summary>
    public void End(int column)
    {
        lastColumn = column;
    }

    internal override int GetFixedSize()
    {
        return 6;
    }
    /// <summary>
    /// Returns the collection of the other parts.
    /// </summary>
    public ArrayList Entries()
    {
        return entries;
    }

    /// <summary>
    /// Sets the collection of the other parts.
    /// </summary>
    public void Entries(ArrayList list)
    {
        entries = list;
    }

    public int RecordSize()
    {
        return 6;
    }

    int IWorksheetCollection.DataLength()
    {
        return RecordSize();
    }

    public RecordKind2 LeftValue()
    {
        return RecordKind2.Ephemeral;
    }

    RecordKind2 IWorksheetCollection.Entries()
    {
        return LeftValue();
    }
    #region Nested Types

    /// <summary>
    /// Represents an XF index (16 bit) with its packed number (32 bit).
    /// </summary>
    internal class PackedEntry
    {
        /// <summary>
        /// Saves the packed number value.
        /// </summary>
        private int rkValue;

        /// <summary>
        /// Saves the xfIndex value.
        /// </summary>
        private UInt16 xfIndex;

        private PackedEntry()
        {
        }

        /// <summary>
        /// Creates an instance of the PackedEntry class with values of
        /// the key (16-bit) and value (32-bit).
        /// </summary>
        /// <param name="key">The key (16-bit) to be set.</param>
        /// <param name="value">The value (32-bit) to be set.</param>
        public PackedEntry(UInt16 key, int value)
        {
            xfIndex = key;
            rkValue = value;
        }

        /// <summary>
        /// Gets the key (16-bit).
        /// </summary>
        public UInt16 Key()
        {
            return xfIndex;
        }

        /// <summary>
        /// Sets the key (16-bit).
        /// </summary>
        public void Key(UInt16 key)
        {
            xfIndex = key;
        }

        /// <summary>
        /// Gets the value (32-bit).
        /// </summary>
        public int Value()
        {
            return rkValue;
        }

        /// <summary>
        /// Sets the value (32-bit).
        /// </summary>
        public void Value(int value)
        {
            rkValue = value;
        }

        /// <summary>
        /// Gets the number value.
        /// </summary>
        public double RealValue()
        {
            bool s = (rkValue & 2) == 2;
            bool t = (rkValue & 1) == 1;

            long u = rkValue >> 2;

            if (!s)
            {
                double f = BitConverter.Int64BitsToDouble(u << 34);

                if (t)
                {
                    return f / 100d;
                }

                return f;
            }

            double a = u;

            if (t)
            {
                return a / 100d;
            }

            return a;
        }

        #endregion
    }
}
