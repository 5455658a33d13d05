/*
 * Wraps a legacy binary spreadsheet held in a compound file, whose streams hold the workbook
 * records and optional summary property sets. Each constructor first builds a BinaryDocument,
 * either with Load from a stream or file or by parsing an embedded template. It then wraps every
 * workbook entry in a SheetSource that points back to this object and pairs the entry with the
 * bound sheet at the same position. Saving writes whichever summary streams are present, then the
 * workbook, into a new compound file. The other members pass work to the document's directory:
 * defined names, sheet references, caches and raw sheet bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Xls97;

internal class WorkbookPart
{
    private const string WorkbookStreamName = "Workbook";
    private const string SummaryStreamName = "\u0005SummaryInformation";
    private const string DocumentSummaryStreamName = "\u0005DocumentSummaryInformation";
    /// <summary>
    /// Set by the two-argument path constructor or SetTitle, and null otherwise.
    /// </summary>
    private string title;
    /// <summary>
    /// One SheetSource per workbook entry, in the same order as Entries, filled only by the
    /// constructors.
    /// </summary>
    private System.Collections.Generic.List<SheetSource> sheets;
    /// <summary>
    /// Null until a summary stream is read.
    /// </summary>
    private SummaryPropertySet summaryInformation;
    private DocumentProperties documentSummaryInformation;
    /// <summary>
    /// Replaced by Load and by the sheet-count constructor, each giving the new document a
    /// back-reference to this object through Index.
    /// </summary>
    private BinaryDocument workbook;

    public string GetTitle()
    {
        return this.title;
    }

    public void SetTitle(string value)
    {
        this.title = value;
    }

    /// <summary>
    /// Returns the template workbook embedded in this assembly, used by the parameterless and
    /// sheet-count constructors.
    /// </summary>
    private static Stream OpenTemplate()
    {
        Stream stream = typeof(WorkbookPart).Assembly.GetManifestResourceStream("Valrozo.Documents.Spreadsheets.Resources.Book97-2003.xls");
        return stream;
    }

    /// <summary>
    /// Builds a workbook from the embedded template. Unlike the other constructors, its wrapping
    /// loop also stores each sheet's position in Index.
    /// </summary>
    public WorkbookPart()
    {
        this.SetSheets(new List<SheetSource>());
        Stream stream = OpenTemplate();
        this.Load(stream);
        int num = 0;
        while (true)
        {
            // With zero entries the loop exits at once and the sheet list stays empty.
            if (num >= this.GetWorkbook().Entries.Count)
            {
                break;
            }

            SheetSource item_ = new SheetSource();
            item_.Owner = this;
            item_.Index = num;
            item_.Source = this.GetWorkbook().Entries[num];
            // BoundSheets is looked up at the same position as Entries, so both lists must stay in
            // step.
            item_.BoundSheet = this.GetWorkbook().Directory.BoundSheets.GetSheet(num);
            SheetSource item = item_;
            this.GetSheets().Add(item);
            num++;
        }
    }

    public WorkbookPart(string path)
        : this(path, null)
    {
    }

    /// <summary>
    /// The title is set before loading because Load never touches it.
    /// </summary>
    public WorkbookPart(string path, string title)
    {
        this.SetSheets(new List<SheetSource>());
        this.SetTitle(title);
        // LoadFromFile closes the file before the sheets are wrapped, so the sheets never hold the
        // file open.
        this.LoadFromFile(path);
        int num = 0;
        while (true)
        {
            if (num >= this.GetWorkbook().Entries.Count)
            {
                break;
            }

            SheetSource item_ = new SheetSource();
            item_.Owner = this;
            item_.Source = this.GetWorkbook().Entries[num];
            item_.BoundSheet = this.GetWorkbook().Directory.BoundSheets.GetSheet(num);
            SheetSource item = item_;
            this.GetSheets().Add(item);
            num++;
        }
    }

    /// <summary>
    /// Reads the caller's stream, leaving the title null.
    /// </summary>
    public WorkbookPart(Stream stream)
    {
        this.SetSheets(new List<SheetSource>());
        this.Load(stream);
        int num = 0;
        while (true)
        {
            if (num >= this.GetWorkbook().Entries.Count)
            {
                break;
            }

            SheetSource item_ = new SheetSource();
            item_.Owner = this;
            item_.Source = this.GetWorkbook().Entries[num];
            item_.BoundSheet = this.GetWorkbook().Directory.BoundSheets.GetSheet(num);
            SheetSource item = item_;
            this.GetSheets().Add(item);
            num++;
        }
    }

    /// <summary>
    /// Builds a workbook from the template, parsing its records directly instead of calling Load,
    /// and adds sheets until the requested count is reached.
    /// </summary>
    public WorkbookPart(int sheetCount)
    {
        this.SetSheets(new List<SheetSource>());
        Stream stream = OpenTemplate();
        using (CompoundFileReader reader = new CompoundFileReader())
        {
            reader.Load(stream);
            BinaryDocument document = new BinaryDocument();
            document.Index = this;
            this.workbook = document;
            MemoryStream memoryStream = (MemoryStream)reader.Streams["Workbook"];
            // GetBuffer can return more bytes than were written, so Length, not the buffer size,
            // bounds the reader.
            RecordReader stream2 = new RecordReader(memoryStream.GetBuffer(), 0L, memoryStream.Length);
            // The same block index is later handed to every added page setup.
            BlockIndex blockIndex = new BlockIndex(stream2, this.GetWorkbook().Header);
            this.GetWorkbook().ParseSegments(blockIndex);
            // Starting at 1 adds sheetCount - 1 sheets, so 3 adds two and 0 or 1 adds none.
            for (int i = 1; i < sheetCount; i++)
            {
                IEnumerable<BiffRecord> records = PageSetupSource.GetDefaultRecords();
                PageSetupSource w = new PageSetupSource(this.GetWorkbook(), new IdFilterEnumerator(records.GetEnumerator()), blockIndex);
                // Entries, BoundSheets and SheetExtensions each grow by one, so position j still
                // names the same sheet in all three lists.
                this.GetWorkbook().Entries.Add(w);
                this.GetWorkbook().Directory.BoundSheets.Add();
                this.GetWorkbook().Directory.SheetExtensions.Add();
            }

            // Unlike Load, both summary streams are read here without checking that they exist.
            this.summaryInformation = new SummaryPropertySet();
            MemoryStream memoryStream2 = (MemoryStream)reader.Streams["\u0005SummaryInformation"];
            this.summaryInformation.Read(memoryStream2);
            this.documentSummaryInformation = new DocumentProperties();
            memoryStream2 = (MemoryStream)reader.Streams["\u0005DocumentSummaryInformation"];
            this.documentSummaryInformation.ReadDocumentSummary(memoryStream2);

        }
        // Runs after the reader is disposed and includes the entries added above.
        for (int j = 0; j < this.GetWorkbook().Entries.Count; j++)
        {
            SheetSource item_ = new SheetSource();
            item_.Owner = this;
            item_.Source = this.GetWorkbook().Entries[j];
            item_.BoundSheet = this.GetWorkbook().Directory.BoundSheets.GetSheet(j);
            SheetSource item = item_;
            this.GetSheets().Add(item);
        }

    }

    public List<SheetSource> GetSheets()
    {
        return this.sheets;
    }

    private void SetSheets(List<SheetSource> value)
    {
        this.sheets = value;
    }

    public SummaryPropertySet GetSummaryInformation()
    {
        return this.summaryInformation;
    }

    private void SetSummaryInformation(SummaryPropertySet value)
    {
        this.summaryInformation = value;
    }

    public DocumentProperties GetDocumentSummaryInformation()
    {
        return this.documentSummaryInformation;
    }

    private void SetDocumentSummaryInformation(DocumentProperties value)
    {
        this.documentSummaryInformation = value;
    }

    public BinaryDocument GetWorkbook()
    {
        return this.workbook;
    }

    private void SetWorkbook(BinaryDocument value)
    {
        this.workbook = value;
    }

    /// <summary>
    /// Replaces the workbook and, where their streams exist, the summary property sets. It does not
    /// rebuild the sheet list, which the constructors fill after calling it.
    /// </summary>
    public void Load(Stream stream)
    {
        using (CompoundFileReader reader = new CompoundFileReader())
        {
            reader.Load(stream);
            IPrintable obj;
            // Without a Workbook stream this throws before any field is changed.
            if (!reader.Streams.TryGetValue("Workbook", out obj))
            {
                throw new ParseException2("Cannot get workbook stream.");
            }

            BinaryDocument document = new BinaryDocument();
            // The back-reference is set before LoadRange fills the document.
            document.Index = this;
            this.workbook = document;
            MemoryStream memoryStream = (MemoryStream)obj;
            // As in the sheet-count constructor, Length rather than the buffer size bounds the
            // data.
            this.GetWorkbook().LoadRange(memoryStream.GetBuffer(), 0, memoryStream.Length);
            // Each property-set field is assigned only when its stream is present; otherwise it
            // keeps its earlier value, which is null on a new instance.
            if (reader.Streams.TryGetValue("\u0005SummaryInformation", out obj))
            {
                this.summaryInformation = new SummaryPropertySet();
                MemoryStream memoryStream2 = (MemoryStream)obj;
                this.summaryInformation.Read(memoryStream2);
            }

            if (reader.Streams.TryGetValue("\u0005DocumentSummaryInformation", out obj))
            {
                this.documentSummaryInformation = new DocumentProperties();
                MemoryStream memoryStream3 = (MemoryStream)obj;
                this.documentSummaryInformation.ReadDocumentSummary(memoryStream3);
            }

        }
    }

    /// <summary>
    /// The file is closed once Load returns, because Load reads everything it needs inside its own
    /// reader.
    /// </summary>
    public void LoadFromFile(string path)
    {
        using (Stream stream = File.OpenRead(path))
        {
            this.Load(stream);
        }
    }

    /// <summary>
    /// Writes the property sets first, then the workbook stream, and saves them as one compound
    /// file at path.
    /// </summary>
    public void SaveToFile(string path)
    {
        using (CompoundFileWriter writer = new CompoundFileWriter(Guid.Empty))
        {
            CommittableStream stream;
            // A property set that was never loaded is left out of the output rather than written
            // empty.
            if (this.GetSummaryInformation() != null)
            {
                stream = new CommittableStream();
                this.summaryInformation.Write(stream);
                writer.AddStream("\u0005SummaryInformation", stream);
            }

            if (this.GetDocumentSummaryInformation() != null)
            {
                stream = new CommittableStream();
                this.documentSummaryInformation.ReadSummary(stream);
                writer.AddStream("\u0005DocumentSummaryInformation", stream);
            }

            // The workbook stream is always written, whether or not the property sets were.
            CommittableStream workbookStream = new CommittableStream();
            this.GetWorkbook().SaveToStream(workbookStream);
            writer.AddStream("Workbook", workbookStream);
            writer.Save(path);
        }
    }

    /// <summary>
    /// Same steps as SaveToFile, except that Save writes to the caller's stream.
    /// </summary>
    public void SaveToStream(Stream output)
    {
        using (CompoundFileWriter writer = new CompoundFileWriter(Guid.Empty))
        {
            CommittableStream stream;
            if (this.GetSummaryInformation() != null)
            {
                stream = new CommittableStream();
                this.summaryInformation.Write(stream);
                writer.AddStream("\u0005SummaryInformation", stream);
            }

            if (this.GetDocumentSummaryInformation() != null)
            {
                stream = new CommittableStream();
                this.documentSummaryInformation.ReadSummary(stream);
                writer.AddStream("\u0005DocumentSummaryInformation", stream);
            }

            CommittableStream workbookStream = new CommittableStream();
            this.GetWorkbook().SaveToStream(workbookStream);
            writer.AddStream("Workbook", workbookStream);
            writer.Save(output);
        }
    }

    /// <summary>
    /// Passes straight through to the directory's name table.
    /// </summary>
    public void DefineName(string name, string formula, uint options)
    {
        this.GetWorkbook().Directory.Names.Define(name, formula, options);
    }

    /// <summary>
    /// Finds a sheet by name, then returns through index the value that the reference list gives
    /// for that sheet, not its position in the list.
    /// </summary>
    public bool TryFindSheetIndex(string name, out int index)
    {
        index = -1;
        for (int item = 0; item < this.GetSheets().Count; item++)
        {
            // The comparison ignores case, and the first match wins. For sheets "Data" and
            // "Summary", the name "summary" matches position 1.
            if (string.Compare(this.GetSheets()[item].Name, name, true) == 0)
            {
                index = item;
                break;
            }
        }

        // With no match this returns false with index -1 and leaves the reference list unchanged.
        if (index == -1)
        {
            return false;
        }
        // An empty reference list is initialized before the lookup.
        if (this.GetWorkbook().Directory.SheetReferences == null || this.GetWorkbook().Directory.SheetReferences.GetEntries().Count == 0)
        {
            this.GetWorkbook().Directory.SheetReferences.Initialize();
        }

        // When a reference already exists, index becomes the value Find returns. Otherwise a
        // reference is added and index becomes the value Add returns.
        int num = this.GetWorkbook().Directory.SheetReferences.Find(index);
        if (num >= 0)
        {
            index = num;
            return true;
        }
        num = this.GetWorkbook().Directory.SheetReferences.Add(index);
        index = num;
        return true;
    }

    /// <summary>
    /// Clears the font, format, style and cell caches of the workbook directory.
    /// </summary>
    public void ResetCaches()
    {
        this.GetWorkbook().Directory.FontCache.Reset();
        this.GetWorkbook().Directory.FormatCache.Reset();
        this.GetWorkbook().Directory.StyleCache.Reset();
        this.GetWorkbook().Directory.CellCache.Reset();
    }

    /// <summary>The names other callers use: the workbook (b, GetDocument), the sheets (g), saving (a),
    /// a defined name (a), a sheet's reference index (a) and clearing the style lists (d).</summary>
    public BinaryDocument b() => this.GetWorkbook();

    public BinaryDocument GetDocument() => this.GetWorkbook();

    public List<SheetSource> g() => this.GetSheets();

    public void a(string path) => this.SaveToFile(path);

    public void a(Stream output) => this.SaveToStream(output);

    public void a(string name, string formula, uint options) => this.DefineName(name, formula, options);

    public bool a(string name, out int index) => this.TryFindSheetIndex(name, out index);

    public void d() => this.ResetCaches();

    /// <summary>
    /// Copies one sheet's bytes to output at its current position.
    /// </summary>
    public void WriteSheetBytes(int sheetIndex, Stream output)
    {
        SheetData sheetData = this.GetWorkbook().Directory.GetSheetData(sheetIndex);
        // If the directory has no data for sheetIndex, nothing is written and no error is raised.
        if (sheetData != null)
        {
            byte[] array = sheetData.GetBytes();
            output.Write(array, 0, array.Length);
        }
    }
}
