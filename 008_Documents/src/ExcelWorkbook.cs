/// <summary>
/// Loads a binary workbook from a byte array into one WorkbookGlobals part plus a list of
/// PageSetupSource sheets, and writes them back in that same order. Load and LoadRange wrap the
/// bytes in a RecordReader and build a BlockIndex with the shared RecordResolver. ParseSegments
/// then splits the index's unmatched spans: the first feeds the globals, and each later span
/// becomes a new entry in the EntryList2. Save sends the globals and then every entry through one
/// Filter2 context that carries both the document and the writer. ResolveName maps a
/// sheet-reference id to a sheet name or to a first:last range.
/// </summary>
internal class EntryList2 : System.Collections.Generic.List<PageSetupSource>
{
    private BinaryDocument document;

    public EntryList2(BinaryDocument document)
    {
        this.document = document;
    }
}

internal class BinaryDocument
{
    private RecordResolver header;
    private WorkbookGlobals directory;
    private EntryList2 entries;
    private WorkbookPart index;

    public RecordResolver Header { get => this.header; private set => this.header = value; }

    public WorkbookGlobals Directory { get => this.directory; private set => this.directory = value; }

    public EntryList2 Entries { get => this.entries; private set => this.entries = value; }

    public BinaryDocument()
    {
        // Every document shares the one resolver instance, which BlockIndex uses when turning raw
        // blocks into records.
        this.Header = (RecordResolver)RecordFactory.Instance;
        this.Directory = new WorkbookGlobals(this);
        this.Entries = new EntryList2(this);
    }

    public void Load(byte[] data)
    {
        RecordReader reader = new RecordReader(data, 0L, (long)data.Length);
        BlockIndex blocks = new BlockIndex(reader, this.Header);
        this.ParseSegments(blocks);
    }

    /// <summary>
    /// Works like Load, but reads only length bytes, starting at offset within data.
    /// </summary>
    public void LoadRange(byte[] data, int offset, long length)
    {
        RecordReader reader = new RecordReader(data, (long)offset, length);
        BlockIndex blocks = new BlockIndex(reader, this.Header);
        this.ParseSegments(blocks);
    }

    public void ParseSegments(BlockIndex blocks)
    {
        // The first unmatched span feeds the workbook globals, with its end taken 4 further than
        // the span's own end; spans after it are read with their plain bounds.
        System.Collections.Generic.IEnumerable<BiffRecord> records = blocks.BlocksBetween(blocks.UnmatchedSpans()[0].e, blocks.UnmatchedSpans()[0].f + 4ul);
        this.Directory.ReadRecords(new IdFilterEnumerator(records.GetEnumerator()), blocks);
        // Each span from index 1 onward becomes one sheet entry, added in stream order, and Save
        // keeps that order.
        int i = 1;
        while (i < blocks.UnmatchedSpans().Count)
        {
            records = blocks.BlocksBetween(blocks.UnmatchedSpans()[i].e, blocks.UnmatchedSpans()[i].f);
            PageSetupSource sheet = new PageSetupSource(this, new IdFilterEnumerator(records.GetEnumerator()), blocks);
            this.Entries.Add(sheet);
            i++;
        }
    }

    public void SaveToStream(System.IO.MemoryStream stream)
    {
        this.Save(new RecordWriter(stream));
    }

    public void Save(RecordWriter writer)
    {
        Filter2 filter = new Filter2();
        filter.fsj = this;
        filter.fsk = writer;
        // The globals are written before any entry, and the shared context is disposed only after
        // the last entry has been written.
        using (Filter2 context = filter)
        {
            this.Directory.WriteRecords(context);

            for (int i = 0; i < this.Entries.Count; i++)
            {
                this.Entries[i].WriteRecords(context);
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint? Timestamp()
    {
        return this.Directory.CalcEngineBuild();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Timestamp(uint? value)
    {
        this.Directory.a(value);
    }

    /// <summary>
    /// Returns null when the globals have no reference table or the id has no entry. A range whose
    /// first and last sheet match gives a single name; otherwise the two names are joined by a
    /// colon.
    /// </summary>
    public string ResolveName(ushort id)
    {
        SheetReferenceTable names = this.Directory.ai();
        XtiEntry entry = names?.GetEntry((int)id);
        if (entry == null)
        {
            return null;
        }

        if (names == null)
        {
            return null;
        }

        // Both sheet indexes must hold values, since Value is read directly.
        short first = entry.FirstSheet.a().Value;
        short last = entry.LastSheet.a().Value;

        if (first == last)
        {
            return this.Directory.aj().d(last).a();
        }

        return this.Directory.aj().d(first).a() + ":" + this.Directory.aj().d(last).a();
    }

    public WorkbookPart Index { get => this.index; set => this.index = value; }

    /// <summary>The workbook part (c) and the workbook globals (d), as some callers spell them.</summary>
    public WorkbookPart c() => this.index;

    public WorkbookGlobals d() => this.directory;
}
