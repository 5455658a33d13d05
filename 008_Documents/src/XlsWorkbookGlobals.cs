using System;
using System.Collections.Generic;
using System.IO;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// The workbook globals substream of a BIFF8 workbook (BOF to EOF): its records in file order, and
/// the lists the reader and the writer work on (sheets, fonts, number formats, XFs, styles,
/// names, sheet references and the shared strings). Saving writes the records back in order,
/// each list where its first record stood.
/// </summary>
internal class WorkbookGlobals
{
	private readonly BinaryDocument document;
	private readonly List<BiffRecord> records = new List<BiffRecord>();
	private readonly SheetList sheets;
	private readonly RecordList<FontPart> fonts = new RecordList<FontPart>();
	private readonly RecordList<NumberFormatRecord2> formats = new RecordList<NumberFormatRecord2>();
	private readonly RecordList<CellFormatPart> cellFormats = new RecordList<CellFormatPart>();
	private readonly StyleRecordList styles = new StyleRecordList();
	private readonly List<BiffRecord> customViews = new List<BiffRecord>();
	private readonly NameList names;
	private readonly SheetReferenceTable references;
	private readonly TabList tabs = new TabList();
	private BiffRecord stringTable;
	private RecalcIdRecord recalc;
	private PaletteRecord palette;

	public WorkbookGlobals(BinaryDocument document)
	{
		this.document = document;
		this.sheets = new SheetList(this);
		this.names = new NameList(this);
		this.references = new SheetReferenceTable(this);
	}

	public BinaryDocument GetDocument()
	{
		return this.document;
	}

	internal List<BiffRecord> Records()
	{
		return this.records;
	}

	/// <summary>The sheets (BOUNDSHEET8), in sheet order.</summary>
	public SheetList BoundSheets
	{
		get { return this.sheets; }
	}

	public SheetList aj()
	{
		return this.sheets;
	}

	public SheetList GetTabs()
	{
		return this.sheets;
	}

	public SheetData GetSheetData(int index)
	{
		return this.sheets.GetSheet(index);
	}

	/// <summary>The sheet ids of TABID, one per sheet.</summary>
	public TabList SheetExtensions
	{
		get { return this.tabs; }
	}

	/// <summary>The sheet references (EXTERNSHEET) that 3D formula tokens use.</summary>
	public SheetReferenceTable SheetReferences
	{
		get { return this.references; }
	}

	public SheetReferenceTable ai()
	{
		return this.references;
	}

	public NameList Names
	{
		get { return this.names; }
	}

	public List<NameEntry> GetDefinedNames()
	{
		return this.names.GetItems();
	}

	/// <summary>The fonts (FONT), also spelled GetFontRecords and av.</summary>
	public RecordList<FontPart> FontCache
	{
		get { return this.fonts; }
	}

	public RecordList<FontPart> GetFontRecords()
	{
		return this.fonts;
	}

	public RecordList<FontPart> av()
	{
		return this.fonts;
	}

	/// <summary>The number formats (FORMAT), also spelled GetFormatRecords and au.</summary>
	public RecordList<NumberFormatRecord2> FormatCache
	{
		get { return this.formats; }
	}

	public List<NumberFormatRecord2> GetFormatRecords()
	{
		return this.formats.GetItems();
	}

	public RecordList<NumberFormatRecord2> au()
	{
		return this.formats;
	}

	/// <summary>The styles (STYLE), also spelled GetStyleRecords and a1.</summary>
	public StyleRecordList StyleCache
	{
		get { return this.styles; }
	}

	public StyleRecordList GetStyleRecords()
	{
		return this.styles;
	}

	public StyleRecordList a1()
	{
		return this.styles;
	}

	/// <summary>The XFs, style and cell ones in one list (XF), also spelled GetCellFormats and ar.</summary>
	public RecordList<CellFormatPart> CellCache
	{
		get { return this.cellFormats; }
	}

	public RecordList<CellFormatPart> GetCellFormats()
	{
		return this.cellFormats;
	}

	public RecordList<CellFormatPart> ar()
	{
		return this.cellFormats;
	}

	/// <summary>The colour palette (PALETTE), or null for the default colours.</summary>
	public PaletteRecord GetColourPaletteRecord()
	{
		return this.palette;
	}

	/// <summary>The custom views of the book (USERBVIEW).</summary>
	public List<BiffRecord> GetCustomViews()
	{
		return this.customViews;
	}

	/// <summary>The build of the calculation engine (RECALCID), if the book has one.</summary>
	public uint? CalcEngineBuild()
	{
		return this.recalc == null ? null : this.recalc.Build.Value();
	}

	public void a(uint? value)
	{
		if (this.recalc != null)
		{
			this.recalc.Build.Value(value);
		}
	}

	private SharedStringTable Strings()
	{
		if (this.stringTable == null)
		{
			// SST: no strings yet; the counts are set when it is written.
			byte[] data = new byte[] { 0xFC, 0x00, 0x08, 0x00, 0, 0, 0, 0, 0, 0, 0, 0 };
			this.stringTable = new BiffRecord((short)0xFC, 8, data, 0L, 0L, data.Length);
			this.Insert(this.stringTable, 0x0863);
		}
		SharedStringTable table = (SharedStringTable)this.stringTable.GetSpecification();
		if (table.Entries == null)
		{
			table.Entries = new List<NamedNode>();
		}
		return table;
	}

	/// <summary>The shared string at the index, or null past the end.</summary>
	public NamedNode GetString(uint index)
	{
		if (this.stringTable == null)
		{
			return null;
		}
		List<NamedNode> entries = this.Strings().Entries;
		return index < entries.Count ? entries[(int)index] : null;
	}

	/// <summary>The index of the text in the shared string table, added at the end when it is new.</summary>
	public uint a(string text)
	{
		return this.a(new NamedNode(text ?? string.Empty));
	}

	public uint a(NamedNode text)
	{
		List<NamedNode> entries = this.Strings().Entries;
		for (int i = 0; i < entries.Count; i++)
		{
			if (entries[i].GetName() == text.GetName() && (entries[i].ChildCount == null) == (text.ChildCount == null))
			{
				return (uint)i;
			}
		}
		entries.Add(text);
		return (uint)(entries.Count - 1);
	}

	/// <summary>The index of the defined name, ignoring case; false when there is none.</summary>
	public bool TryFindName(string name, out int index)
	{
		List<NameEntry> items = this.names.GetItems();
		for (int i = 0; i < items.Count; i++)
		{
			if (string.Compare(items[i].GetName(), name, StringComparison.OrdinalIgnoreCase) == 0)
			{
				index = i;
				return true;
			}
		}
		index = -1;
		return false;
	}

	/// <summary>
	/// Puts a new record in front of the first record of the given type, or in front of the EOF.
	/// </summary>
	internal void Insert(BiffRecord record, int beforeType)
	{
		int at = this.records.FindIndex(r => r.RecordTypeId() == beforeType);
		if (at < 0)
		{
			at = this.records.FindIndex(r => r.RecordTypeId() == 0x000A);
		}
		this.records.Insert(at < 0 ? this.records.Count : at, record);
	}

	/// <summary>
	/// Reads the records of the globals; CONTINUE records that follow the shared string table are
	/// read as part of it.
	/// </summary>
	public void ReadRecords(IdFilterEnumerator source, BlockIndex blocks)
	{
		while (source.MoveNext())
		{
			BiffRecord record = source.Current;
			switch (record.RecordTypeId())
			{
			case 0x00FC:
				List<BiffRecord> continuations = new List<BiffRecord>();
				while (source.MoveNext())
				{
					if (source.Current.RecordTypeId() != 0x003C)
					{
						source.Unread(source.Current);
						break;
					}
					continuations.Add(source.Current);
				}
				record = new BiffRecord(record, continuations.ToArray());
				this.stringTable = record;
				break;
			case 0x0085:
				record = this.sheets.Read(record);
				break;
			case 0x0031:
				record = new FontPart(record);
				this.fonts.a((FontPart)record);
				break;
			case 0x041E:
				record = new NumberFormatRecord2(record);
				this.formats.a((NumberFormatRecord2)record);
				break;
			case 0x00E0:
				record = new CellFormatPart(record);
				this.cellFormats.a((CellFormatPart)record);
				break;
			case 0x0293:
				record = new CellStylePart(record);
				this.styles.a((CellStylePart)record);
				break;
			case 0x0092:
				this.palette = (PaletteRecord)record.GetSpecification();
				break;
			case 0x01A9:
				this.customViews.Add(record);
				break;
			case 0x0018:
				record = this.names.Read(record);
				break;
			case 0x0017:
				this.references.Read(record);
				break;
			case 0x013D:
				this.tabs.Read(record);
				break;
			case 0x01C1:
				this.recalc = (RecalcIdRecord)record.GetSpecification();
				break;
			}
			this.records.Add(record);
		}
	}

	/// <summary>
	/// Writes the globals: the records in order, each list in the place of its first record, the
	/// sheet ids and the shared strings as they stand now. The sheet positions of BOUNDSHEET8 are
	/// filled in when the save ends.
	/// </summary>
	public void WriteRecords(Filter2 context)
	{
		HashSet<int> written = new HashSet<int>();
		// Drawings added to the sheets make the drawing group anew, in the place of the one read
		// (with its CONTINUE records), or in front of the shared strings.
		context.Drawings = DrawingLayout.Create(this.document);
		bool group = false;
		bool replaced = false;
		foreach (BiffRecord record in this.records)
		{
			int type = record.RecordTypeId();
			if (context.Drawings != null)
			{
				if (replaced && type == 0x003C)
				{
					continue;
				}
				replaced = false;
				if (type == 0x00EB || (type == 0x00FC && !group))
				{
					foreach (BiffRecord item in context.Drawings.GroupRecords())
					{
						context.Write(item);
					}
					group = true;
					replaced = type == 0x00EB;
					if (replaced)
					{
						continue;
					}
				}
			}
			switch (type)
			{
			case 0x0085:
			case 0x0031:
			case 0x041E:
			case 0x00E0:
			case 0x0293:
				if (written.Add(type))
				{
					foreach (BiffRecord item in this.ListOf(type))
					{
						if (type == 0x0085)
						{
							context.AddSheetEntry(context.fsk.GetOffset());
						}
						context.Write(item);
					}
				}
				break;
			case 0x013D:
				context.Write(this.tabs.ToRecord(this.sheets.GetCount()));
				break;
			case 0x00FC:
				SharedStringTable table = this.Strings();
				table.UniqueCount = new Int32Value(new int?(table.Entries.Count));
				table.TotalCount = new Int32Value(new int?(Math.Max(table.Entries.Count, this.CountStringCells())));
				long start = context.fsk.GetOffset();
				table.WriteTo(context.fsk);
				context.Write(ExtSst(table, start));
				break;
			case 0x00FF:
				break;
			default:
				context.Write(record);
				break;
			}
		}
	}

	/// <summary>
	/// EXTSST: for the first string of each bucket, its stream position and its offset in the SST
	/// or CONTINUE record it starts in. The strings are laid out as SharedStringTable.WriteTo
	/// writes them from start: a record holds 8228 bytes with its header; a string that runs past
	/// that goes on in a CONTINUE record after a repeated flag byte, and a string whose header
	/// does not fit in what is left starts a CONTINUE record.
	/// </summary>
	private static BiffRecord ExtSst(SharedStringTable table, long start)
	{
		int count = table.Entries.Count;
		int bucket = Math.Max(8, (count + 1023) / 1024);
		MemoryStream body = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(body);
		writer.Write((ushort)bucket);
		long record = start;
		long position = start + 12L;
		for (int i = 0; i < count; i++)
		{
			if (i % bucket == 0)
			{
				writer.Write((uint)position);
				writer.Write((ushort)(position - record));
				writer.Write((ushort)0);
			}
			MemoryStream entry = new MemoryStream();
			table.Entries[i].Render(new RecordWriter(entry));
			long end = position + entry.Length;
			long remaining = 8228L - (end - record);
			if (remaining < 0L)
			{
				do
				{
					record += 8228L;
					end += 5L;
				}
				while (end - record - 8228L > 0L);
			}
			else if ((remaining == 0L && i < count - 1) || (remaining > 0L && i + 1 < count && remaining < table.Entries[i + 1].ComputeSize()))
			{
				record = end;
				end += 4L;
			}
			position = end;
		}
		byte[] bytes = body.ToArray();
		byte[] data = new byte[4 + bytes.Length];
		data[0] = 0xFF;
		data[2] = (byte)bytes.Length;
		data[3] = (byte)(bytes.Length >> 8);
		bytes.CopyTo(data, 4);
		return new BiffRecord((short)0xFF, bytes.Length, data, 0L, 0L, data.Length);
	}

	private IEnumerable<BiffRecord> ListOf(int type)
	{
		switch (type)
		{
		case 0x0085:
			return this.sheets.GetItems();
		case 0x0031:
			return this.fonts.GetItems();
		case 0x041E:
			return this.formats.GetItems();
		case 0x00E0:
			return this.cellFormats.GetItems();
		default:
			return this.styles.GetItems();
		}
	}

	private int CountStringCells()
	{
		int count = 0;
		foreach (PageSetupSource sheet in this.document.Entries)
		{
			foreach (CellSource cell in sheet.GetCells())
			{
				if (cell.GetRecord() is StringCellRecord)
				{
					count++;
				}
			}
		}
		return count;
	}
}

/// <summary>The styles of the globals (STYLE).</summary>
internal class StyleRecordList : RecordList<CellStylePart>
{
	public List<CellStylePart> GetStyleRecords()
	{
		return this.GetItems();
	}
}

/// <summary>A list of records of one kind of the workbook globals.</summary>
internal class RecordList<T> where T : BiffRecord
{
	private readonly List<T> items = new List<T>();

	public List<T> GetItems()
	{
		return this.items;
	}

	public T GetItem(int index)
	{
		return this.items[index];
	}

	public T d(int index)
	{
		return this.items[index];
	}

	public int e()
	{
		return this.items.Count;
	}

	public int GetCount()
	{
		return this.items.Count;
	}

	public void a(T item)
	{
		this.items.Add(item);
	}

	/// <summary>Empties the list, so that a writer can fill it anew.</summary>
	public void Reset()
	{
		this.items.Clear();
	}
}

/// <summary>
/// The sheet list of the globals: one BOUNDSHEET8 per sheet, in sheet order.
/// </summary>
internal class SheetList : RecordList<SheetData>
{
	private readonly WorkbookGlobals globals;

	public SheetList(WorkbookGlobals globals)
	{
		this.globals = globals;
	}

	internal SheetData Read(BiffRecord record)
	{
		SheetData sheet = new SheetData(record);
		this.a(sheet);
		return sheet;
	}

	public SheetData GetSheet(int index)
	{
		return this.GetItem(index);
	}

	public SheetData GetTab(int index)
	{
		return this.GetItem(index);
	}

	/// <summary>
	/// Adds a visible worksheet named "Sheet" and its number, after the last sheet.
	/// </summary>
	public SheetData Add()
	{
		string name = "Sheet" + (this.GetCount() + 1);
		byte[] body = new byte[8 + name.Length];
		body[6] = (byte)name.Length;
		for (int i = 0; i < name.Length; i++)
		{
			body[8 + i] = (byte)name[i];
		}
		byte[] data = new byte[4 + body.Length];
		data[0] = 0x85;
		data[2] = (byte)body.Length;
		Array.Copy(body, 0, data, 4, body.Length);
		SheetData sheet = new SheetData(new BiffRecord((short)0x85, body.Length, data, 0L, 0L, data.Length));
		if (this.GetCount() == 0)
		{
			this.globals.Insert(sheet, 0x008C);
		}
		this.a(sheet);
		return sheet;
	}
}

/// <summary>
/// One sheet of the sheet list (BOUNDSHEET8): its name (a), its visibility (GetState, set with
/// a(byte?)) and the position of its BOF, which the writer fills in.
/// </summary>
internal class SheetData : BiffRecord
{
	public SheetData(BiffRecord record)
		: base(record)
	{
	}

	private BoundSheet8Record Sheet()
	{
		return (BoundSheet8Record)this.GetSpecification();
	}

	public string a()
	{
		return this.Sheet().Name.Text();
	}

	public void a(string name)
	{
		this.Sheet().Name = new LengthPrefixedString(name);
	}

	/// <summary>0 visible, 1 hidden, 2 very hidden.</summary>
	public byte? GetState()
	{
		BitFlag state = this.Sheet().State;
		if (!state.Value().HasValue)
		{
			return null;
		}
		byte bits;
		state.GetBits(out bits, 0, 2);
		return bits;
	}

	public void a(byte? state)
	{
		if (state.HasValue)
		{
			this.Sheet().State.SetBits((uint)state.Value, 0, 2);
		}
	}

	internal void SetPosition(uint position)
	{
		this.Sheet().Position.Value(new uint?(position));
	}

	/// <summary>The record as written.</summary>
	public byte[] GetBytes()
	{
		return this.Sheet().ToBytes();
	}
}

/// <summary>The sheet ids of TABID: the writer gives each sheet its number, 1 up.</summary>
internal class TabList
{
	private int count;

	internal void Read(BiffRecord record)
	{
		this.count = (int)(record.EndPosition() - record.StartPosition() - 4L) / 2;
	}

	public void Add()
	{
		this.count++;
	}

	public int GetCount()
	{
		return this.count;
	}

	internal BiffRecord ToRecord(int sheets)
	{
		byte[] data = new byte[4 + 2 * sheets];
		data[0] = 0x3D;
		data[1] = 0x01;
		data[2] = (byte)(2 * sheets);
		data[3] = (byte)((2 * sheets) >> 8);
		for (int i = 0; i < sheets; i++)
		{
			data[4 + 2 * i] = (byte)(i + 1);
			data[5 + 2 * i] = (byte)((i + 1) >> 8);
		}
		return new BiffRecord((short)0x13D, 2 * sheets, data, 0L, 0L, data.Length);
	}
}

/// <summary>
/// The sheet references of EXTERNSHEET (entries XtiEntry: supporting link, first and last sheet). A
/// book that has none gets the SUPBOOK of its own sheets and an empty EXTERNSHEET on Initialize.
/// </summary>
internal class SheetReferenceTable
{
	private readonly WorkbookGlobals globals;
	private ExternSheetRecord record;

	public SheetReferenceTable(WorkbookGlobals globals)
	{
		this.globals = globals;
	}

	internal void Read(BiffRecord source)
	{
		this.record = (ExternSheetRecord)source.GetSpecification();
	}

	public List<XtiEntry> GetEntries()
	{
		return this.record == null ? new List<XtiEntry>() : this.record.Entries;
	}

	/// <summary>The entry at the index, or null.</summary>
	public XtiEntry GetEntry(int index)
	{
		List<XtiEntry> entries = this.GetEntries();
		return index >= 0 && index < entries.Count ? entries[index] : null;
	}

	/// <summary>
	/// Adds the SUPBOOK of the book's own sheets and an empty EXTERNSHEET after the sheet list.
	/// </summary>
	public void Initialize()
	{
		if (this.record != null)
		{
			return;
		}
		int sheets = this.globals.BoundSheets.GetCount();
		byte[] book = new byte[] { 0xAE, 0x01, 0x04, 0x00, (byte)sheets, (byte)(sheets >> 8), 0x01, 0x04 };
		byte[] references = new byte[] { 0x17, 0x00, 0x02, 0x00, 0x00, 0x00 };
		BiffRecord externSheet = new BiffRecord((short)0x17, 2, references, 0L, 0L, references.Length);
		List<BiffRecord> records = this.globals.Records();
		int at = records.FindLastIndex(r => r.RecordTypeId() == 0x0085 || r.RecordTypeId() == 0x008C) + 1;
		records.Insert(at, new BiffRecord((short)0x1AE, 4, book, 0L, 0L, book.Length));
		records.Insert(at + 1, externSheet);
		this.record = (ExternSheetRecord)externSheet.GetSpecification();
	}

	/// <summary>The entry for the one sheet, or -1.</summary>
	public int Find(int sheet)
	{
		List<XtiEntry> entries = this.GetEntries();
		for (int i = 0; i < entries.Count; i++)
		{
			if (entries[i].SupBookIndex.a() == 0 && entries[i].FirstSheet.a() == sheet && entries[i].LastSheet.a() == sheet)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>Adds an entry for the one sheet of this book and returns its index.</summary>
	public int Add(int sheet)
	{
		this.Initialize();
		this.record.Entries.Add(new XtiEntry(0, (short)sheet, (short)sheet));
		return this.record.Entries.Count - 1;
	}
}

/// <summary>The defined names (NAME records) of the globals.</summary>
internal class NameList : RecordList<NameEntry>
{
	private readonly WorkbookGlobals globals;

	public NameList(WorkbookGlobals globals)
	{
		this.globals = globals;
	}

	internal NameEntry Read(BiffRecord record)
	{
		NameEntry name = new NameEntry(record);
		this.a(name);
		return name;
	}

	/// <summary>
	/// Adds a name for the formula text; sheet is 0 for a name of the book, else the sheet number
	/// from 1. The name goes after the last name, or after the sheet references.
	/// </summary>
	public void Define(string name, string formula, uint sheet)
	{
		List<Token2> tokens = FormulaConverter.ConvertText(formula, this.globals.GetDocument().Index);
		MemoryStream body = new MemoryStream();
		RecordStreamWriter writer = new RecordStreamWriter(body);
		foreach (Token2 token in tokens)
		{
			token.Render(writer);
		}
		byte[] rgce = body.ToArray();
		byte[] text = System.Text.Encoding.Unicode.GetBytes(name);
		int size = 14 + 1 + text.Length + rgce.Length;
		byte[] data = new byte[4 + size];
		data[0] = 0x18;
		data[2] = (byte)size;
		data[3] = (byte)(size >> 8);
		data[7] = (byte)name.Length;
		data[8] = (byte)rgce.Length;
		data[9] = (byte)(rgce.Length >> 8);
		data[12] = (byte)sheet;
		data[13] = (byte)(sheet >> 8);
		data[18] = 1;
		Array.Copy(text, 0, data, 19, text.Length);
		Array.Copy(rgce, 0, data, 19 + text.Length, rgce.Length);
		NameEntry entry = new NameEntry(new BiffRecord((short)0x18, size, data, 0L, 0L, data.Length));
		List<BiffRecord> records = this.globals.Records();
		int at = records.FindLastIndex(r => r.RecordTypeId() == 0x0018 || r.RecordTypeId() == 0x0017);
		if (at < 0)
		{
			at = records.FindLastIndex(r => r.RecordTypeId() == 0x0085 || r.RecordTypeId() == 0x008C);
		}
		records.Insert(at + 1, entry);
		this.a(entry);
	}
}

/// <summary>One defined name: its text, its formula and its sheet (0 for the book).</summary>
internal class NameEntry : BiffRecord
{
	public NameEntry(BiffRecord record)
		: base(record)
	{
	}

	public string GetName()
	{
		return ((NameRecord)this.GetSpecification()).GetName();
	}

	public EntryListRecord2 GetResultFormula()
	{
		return ((NameRecord)this.GetSpecification()).FormulaTokens;
	}

	public ushort? GetSheetIndex()
	{
		return ((NameRecord)this.GetSpecification()).SheetIndex.Value();
	}
}

/// <summary>
/// What a save carries from record to record: the workbook (fsj), the writer (fsk) and the sheet
/// positions that BOUNDSHEET8 needs, which are filled in when the save ends.
/// </summary>
internal class Filter2 : IDisposable
{
	public BinaryDocument fsj;
	public RecordWriter fsk;

	/// <summary>The drawings the save writes, or null when no drawing object was added.</summary>
	public DrawingLayout Drawings;

	/// <summary>The chart objects being written, innermost last (see IDataSetView).</summary>
	public List<IDataSetView> fsm = new List<IDataSetView>();

	/// <summary>An object's records begin.</summary>
	public void a(IDataSetView view)
	{
		this.fsm.Add(view);
	}

	/// <summary>The innermost object's records end.</summary>
	public void b()
	{
		this.fsm.RemoveAt(this.fsm.Count - 1);
	}
	private readonly List<long> sheetEntries = new List<long>();
	private readonly List<long> sheetStarts = new List<long>();

	public void Write(BiffRecord record)
	{
		record.GetSpecification().WriteTo(this.fsk);
	}

	internal void AddSheetEntry(long offset)
	{
		this.sheetEntries.Add(offset);
	}

	internal void AddSheetStart(long offset)
	{
		this.sheetStarts.Add(offset);
	}

	/// <summary>Writes each sheet's BOF position into its BOUNDSHEET8 (4 bytes into the record).</summary>
	public void Dispose()
	{
		Stream stream = this.fsk.GetStream();
		long end = stream.Position;
		for (int i = 0; i < this.sheetEntries.Count && i < this.sheetStarts.Count; i++)
		{
			stream.Seek(this.sheetEntries[i] + 4L, SeekOrigin.Begin);
			this.fsk.Write((uint)this.sheetStarts[i]);
		}
		stream.Seek(end, SeekOrigin.Begin);
	}
}
