/*
 * Builds and stores one cached, column-indexed snapshot of a worksheet range, in either of two
 * ways. From a CellRange, each column's value text is turned into per-row index numbers through
 * the ItemCollection3 held in mg, and every data row becomes a PayloadRecord holding one byte per
 * column. From a RecordReader, the header record and every following record up to the end marker
 * are read, and Save writes them back out in the same order. GetValue turns a stored byte back
 * into a value through mg's per-column lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal partial class CursorItem : ProxyWrapper, IValueConverter, IArchiveWriter, ICursorItem
{
    /// <summary>
    /// Records read after the header, in stream order, including the closing end-marker record.
    /// </summary>
    private ArrayList xfs;
    private LabelledRecord header;
    private SxDbExRecord timeRecord;
    private int index;
    private ItemCollection3 mg;
    /// <summary>
    /// One PayloadRecord per data row, each holding one byte per column in column order.
    /// </summary>
    private List<PayloadRecord> rows;
    private MemoryStream ms;
    private CellRange area;

    public CursorItem(OwnerContext owner, object parent)
        : base(owner, parent)
    {
        xfs = new ArrayList();
        this.header = (LabelledRecord)RecordFactory2.Create(RecordKind2.o);
        timeRecord = (SxDbExRecord)RecordFactory2.Create(RecordKind2.p);
        index = -1;
        mg = new ItemCollection3();
        this.rows = new List<PayloadRecord>();
        ms = new MemoryStream();
    }

    public CursorItem(OwnerContext owner, object parent, CellRange area)
        : base(owner, parent)
    {
        xfs = new ArrayList();
        this.header = (LabelledRecord)RecordFactory2.Create(RecordKind2.o);
        timeRecord = (SxDbExRecord)RecordFactory2.Create(RecordKind2.p);
        index = -1;
        mg = new ItemCollection3();
        this.rows = new List<PayloadRecord>();
        ms = new MemoryStream();
        // The first row of the range is the column header, so data rows run from startRow + 1 to
        // endRow. With startRow 0 and endRow 3, rowCount is 3, for rows 1 to 3.
        this.header.SetKind(PatternFlags.Right);
        int startRow = area.FirstRow();
        int endRow = area.GetRowStart();
        int rowCount = endRow - startRow;
        int startCol = area.FirstColumn();
        int endCol = area.GetColumnEnd();
        int colCount = endCol - startCol + 1;
        // Column-major: hashChars[c][r] is the index number for column startCol + c and data row
        // r, and the loop below turns these into row-major records.
        int[][] hashChars = new int[colCount][];
        int col = startCol;
        for (int i = 0; col <= endCol; i++)
        {
            hashChars[i] = GetHashChars(area.GetWorksheet(), startRow, endRow, col);
            col++;
        }
        for (int i = 0; i < rowCount; i++)
        {
            byte[] datas = new byte[colCount];
            for (int index = 0; index < colCount; index++)
                datas[index] = (byte)hashChars[index][i];
            PayloadRecord row = (PayloadRecord)RecordFactory2.Create(RecordKind2.eb);
            row.SetPayload(datas);
            this.rows.Add(row);
        }
        Timestamp = DateTime.Now;
        this.area = area;
    }

    /// <summary>
    /// Chains to the plain constructor so the collections exist before ReadRecords fills header and
    /// xfs.
    /// </summary>
    public CursorItem(OwnerContext owner, object parent, RecordReader reader, IBlockWriter decryptor)
        : this(owner, parent)
    {
        ReadRecords(reader, decryptor);
    }

    public object Convert(object parent)
    {
        // MemberwiseClone is shallow, so the copy shares rows, ms, mg and timeRecord with this
        // item; only header and xfs are copied.
        CursorItem item = (CursorItem)MemberwiseClone();
        item.SetTarget(parent);
        item.header = (LabelledRecord)DeepCopyHelper.CloneOrNull((ICloneable)this.header);
        item.xfs = DeepCopyHelper.DeepCloneArrayList(xfs);
        return item;
    }

    private int[] GetHashChars(Worksheet sheet, int startRow, int endRow, int col)
    {
        // The cell at startRow supplies the text that mg.a resolves, and the result then yields
        // one index number per row from startRow + 1 to endRow.
        return mg.a(sheet.GetRangeByPoint(startRow, col).GetValueText()).a(sheet, startRow + 1, endRow, col);
    }

    #region Методы
    public int WriteTo(BinaryWriter writer, BinaryAccessor emitter, IStreamWriter ctx, int pos)
    {
        Stream stream = writer.BaseStream;
        // Writes the whole buffer, and the returned length matches what SetContext reports.
        ms.WriteTo(stream);
        return (int)ms.Length;
    }

    public int SetContext(SerializationContext context)
    {
        return (int)ms.Length;
    }

    public object GetValue(int col, int row)
    {
        // The byte stored for this column in this row is looked up in that column's PageInfo to
        // get the value.
        int index = rows[row].GetPayload()[col];
        PageInfo em = mg.a(col);
        return em.b(index);
    }

    private void ReadRecords(RecordReader reader, IBlockWriter decryptor)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 13));
        RecordKind2 kind = reader.PeekRecord();
        // The stream must start with a kind-o header record; otherwise UnexpectedRecordException
        // is thrown before anything is read.
        if (kind != RecordKind2.o)
            throw new UnexpectedRecordException(kind);
        this.header = (LabelledRecord)reader.ReadEntryWith(decryptor);
        RecordBase2 record = this.header;
        // The header is tested first, then each record as it is read; the record of kind ck ends
        // the loop but is still added to xfs.
        while (record.ek() != RecordKind2.ck)
        {
            record = reader.ReadEntryWith(decryptor);
            xfs.Add(record);
        }
    }

    public void Save(ItemCollection2 items)
    {
        if (items == null)
            throw new ArgumentNullException(Module.Decode("", 17));
        items.AddItem((IArchiveWriter)this.header);
        // Writing the header and then xfs in order reproduces the sequence ReadRecords consumed.
        items.CopyFromList(xfs);
    }
    #endregion

    #region Параметры свойств
    public ItemCollection3 GetTargetProxy()
    {
        return mg;
    }

    public int Index
    {
        get { return index; }
        set { index = value; }
    }

    public bool IsFixedSize
    {
        get
        {
            return true;
        }
    }

    bool IArchiveWriter.a()
    {
        return this.IsFixedSize;
    }

    public int Rank
    {
        get
        {
            return 0;
        }
    }

    int IArchiveWriter.b()
    {
        return this.Rank;
    }

    public int ChunkCount
    {
        get
        {
            return rows.Count;
        }
    }

    public DateTime Timestamp
    {
        get
        {
            // The time is held in timeRecord as an OLE Automation date and converted on every get
            // and set.
            return DateTime.FromOADate(timeRecord.b());
        }
        set
        {
            timeRecord.a(value.ToOADate());
        }
    }

    public CellRange Source
    {
        get
        {
            return this.area;
        }
    }

    public ushort HeaderCode
    {
        get
        {
            return this.header.GetWeight();
        }
        set
        {
            this.header.SetWeight(value);
        }
    }

    public long Offset
    {
        // Always 0, and SetOffset ignores its argument.
        get { return 0L; }
    }

    long IArchiveWriter.c()
    {
        return this.Offset;
    }

    public void SetOffset(long value)
    {
    }

    public RecordKind2 GetOwnerProxy()
    {
        return RecordKind2.fu;
    }

    RecordKind2 IArchiveWriter.d()
    {
        return this.GetOwnerProxy();
    }
    #endregion
}
