using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

/// <summary>
/// The workbook: its sheets, styles, fonts, cell formats, names, shared strings, palette and settings.
/// The callers reach one collection under several names; the short names forward to the readable ones.
/// </summary>
internal partial class Document2 : ProxyWrapper
{
	private SerializationContext format;
	private int initialSheetCount;
	private NodeCollection2 worksheets;
	private ChartCollection charts;
	private ItemCollection5 sheets;
	private ComponentCollection styles;
	private NodeCollection4 fonts;
	private VertexList cellFormats;
	private SymbolTable numberFormats;
	private ItemCollection names;
	private ColumnCollection supBooks;
	private RecordTable externSheets;
	private DisplayOptions2 sharedStrings;
	private ExcelReferenceParser parser;
	private SettingsStore settings;
	private SettingsStore properties;
	private ImageEncoder images;
	private CursorRecordSet cursorRecords;
	private DocumentPackage package;
	private NamedValue info;
	private Color[] palette;
	private string fileName;
	private string password;
	private bool readOnly;
	private bool textImported;
	private bool macroEnabled;
	private bool loading;
	private bool recalculation = true;
	private bool precisionAsDisplayed;
	private bool displayTabs = true;
	private bool rightToLeft;
	private bool protectStructure;
	private bool protectWindows;
	private bool protectYen;
	private ushort protectionHash;
	private SheetBase activeSheet;
	private int activeSheetIndex;
	private int displayedTab;
	private int activeColumn;
	private int activeRow;
	private int printInRows;
	private int printInColumns;
	private int defaultStyleIndex = 15;
	private int styleParentIndex = 0xFFF;
	private ArrayList pendingRefresh = new ArrayList();

	internal Document2(OwnerContext owner, object parent, SerializationContext format, int sheetCount)
		: base(owner, parent)
	{
		this.format = format;
		this.initialSheetCount = sheetCount;
		this.CreateParts();
	}

	internal Document2(OwnerContext owner, object parent, XmlTextReader reader, ParseOptions options)
		: this(owner, parent, SerializationContext.Default2, 0)
	{
		this.PopulateDefaults();
		new SpreadsheetXmlReader(owner, this).ReadSpreadsheet(reader, this);
	}

	private void CreateParts()
	{
		OwnerContext owner = this.Owner();
		this.palette = (Color[])Document2.DefaultPalette.Clone();
		this.sheets = new ItemCollection5(owner, this);
		this.fonts = new NodeCollection4(owner, this);
		this.numberFormats = new SymbolTable(owner, this);
		this.cellFormats = new VertexList(owner, this);
		this.styles = new ComponentCollection(owner, this);
		this.sharedStrings = new DisplayOptions2(this);
		this.externSheets = (RecordTable)RecordFactory2.Create(RecordKind2.Code23);
		this.supBooks = new ColumnCollection(owner, this);
		this.names = new ItemCollection(owner, this);
		this.parser = new ExcelReferenceParser(owner, this, NumberFormatInfo.InvariantInfo, ',', ';');
		this.worksheets = new NodeCollection2(owner, this);
		this.charts = new ChartCollection(owner, this);
		this.settings = new SettingsStore();
		this.properties = new SettingsStore();
	}

	/// <summary>The fonts, cell formats and built-in styles every workbook starts with.</summary>
	private void PopulateDefaults()
	{
		this.fonts.PopulateDefaults();
		this.cellFormats.PopulateDefaults(this);
		this.styles.PopulateDefaults(this);
		this.numberFormats.RebuildNames();
	}

	/// <summary>Gives a new workbook its defaults and its first sheets.</summary>
	internal void Initialize()
	{
		this.PopulateDefaults();
		for (int i = 0; i < this.initialSheetCount; i++)
		{
			this.worksheets.AddDefault();
		}
	}

	#region Format and limits

	internal SerializationContext GetFormat()
	{
		return this.format;
	}

	internal void SetFormat(SerializationContext value)
	{
		if (value == this.format)
		{
			return;
		}
		this.format = value;
		for (int i = 0; i < this.worksheets.Count; i++)
		{
			this.worksheets[i].a(value);
		}
	}

	internal SerializationContext GetFileFormat() { return this.GetFormat(); }
	internal SerializationContext FileFormat() { return this.GetFormat(); }

	/// <summary>Rows a sheet of this format holds: 65536 in BIFF8, 16384 in BIFF5/7, 1048576 in Office Open XML.</summary>
	internal int RowCount()
	{
		switch (this.format)
		{
			case SerializationContext.Long:
				return 1048576;
			case SerializationContext.Compact:
				return 16384;
			default:
				return 65536;
		}
	}

	/// <summary>Columns a sheet of this format holds: 256, or 16384 in Office Open XML.</summary>
	internal int ColumnCount()
	{
		return this.format == SerializationContext.Long ? 16384 : 256;
	}

	internal int MaxRow() { return this.RowCount(); }
	internal int MaxColumn() { return this.ColumnCount(); }
	internal int MaxCol() { return this.ColumnCount(); }
	internal int MaxRowIndex() { return this.RowCount(); }
	internal int MaxColumnIndex() { return this.ColumnCount(); }
	internal int GetRowLimit() { return this.RowCount(); }
	internal int GetColumnLimit() { return this.ColumnCount(); }

	/// <summary>The heap that cell buffers are allocated from; managed buffers use none.</summary>
	internal IntPtr fd()
	{
		return IntPtr.Zero;
	}

	#endregion

	#region Sheets

	internal NodeCollection2 GetWorksheets()
	{
		return this.worksheets;
	}


	internal ChartCollection GetCharts()
	{
		return this.charts;
	}


	/// <summary>All sheets, worksheets and chart sheets, in tab order.</summary>
	internal ItemCollection5 GetSheets()
	{
		return this.sheets;
	}

	internal IRangeCollection e9() { return this.GetSheets(); }

	/// <summary>Number of sheets of every kind.</summary>
	internal int ey()
	{
		return this.sheets.Count;
	}

	internal int IndexOf(SheetBase sheet)
	{
		return ((IList)this.sheets).IndexOf(sheet);
	}

	/// <summary>The worksheet at a tab position; <paramref name="create"/> is kept for the callers' form.</summary>
	internal Worksheet a(int index, bool create)
	{
		if (index < 0 || index >= this.sheets.Count)
		{
			return null;
		}
		return this.sheets.GetItemAt(index) as Worksheet;
	}

	/// <summary>Tab position of the sheet of that name, or -1.</summary>
	internal int d(string name)
	{
		IRangeSource sheet = this.sheets.GetByName(name) as IRangeSource;
		return sheet == null ? -1 : sheet.eo();
	}

	/// <summary>Name of the sheet at a tab position, or null.</summary>
	internal string e(int index)
	{
		if (!this.l(index))
		{
			return null;
		}
		return this.sheets.GetItemAt(index).gh();
	}

	internal bool l(int index)
	{
		return index >= 0 && index < this.sheets.Count;
	}

	internal bool q(int index)
	{
		return this.l(index);
	}

	internal SheetBase GetActiveSheet()
	{
		if (this.activeSheet == null && this.sheets.Count > 0)
		{
			this.activeSheet = (SheetBase)this.sheets.GetItemAt(Math.Min(this.activeSheetIndex, this.sheets.Count - 1));
		}
		return this.activeSheet;
	}


	/// <summary>Makes a sheet the active one.</summary>
	internal void a(SheetBase sheet)
	{
		this.activeSheet = sheet;
		this.activeSheetIndex = sheet == null ? 0 : sheet.GetIndex();
	}

	internal int GetActiveSheetIndex()
	{
		SheetBase sheet = this.GetActiveSheet();
		return sheet == null ? this.activeSheetIndex : sheet.GetIndex();
	}

	internal void SetActiveSheetIndex(int index)
	{
		if (index < 0 || index >= this.sheets.Count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		this.a((SheetBase)this.sheets.GetItemAt(index));
	}

	internal int GetDisplayedTab()
	{
		return this.displayedTab;
	}

	internal void SetDisplayedTab(int index)
	{
		if (index < 0 || index >= this.sheets.Count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		this.displayedTab = index;
	}

	internal int GetFirstVisibleSheet()
	{
		return this.displayedTab;
	}

	internal bool GetDisplayWorkbookTabs()
	{
		return this.displayTabs;
	}

	internal void SetDisplayWorkbookTabs(bool value)
	{
		this.displayTabs = value;
	}

	/// <summary>A sheet moved from one tab position to another: the active and first shown tab follow it.</summary>
	internal void a(int from, int to)
	{
		this.activeSheetIndex = Document2.MovedIndex(this.activeSheetIndex, from, to);
	}

	internal void b(int from, int to)
	{
		this.displayedTab = Document2.MovedIndex(this.displayedTab, from, to);
	}

	private static int MovedIndex(int index, int from, int to)
	{
		if (index == from)
		{
			return to;
		}
		if (from < index && index <= to)
		{
			return index - 1;
		}
		if (to <= index && index < from)
		{
			return index + 1;
		}
		return index;
	}

	/// <summary>A sheet was inserted at a tab position.</summary>
	internal void r(int index)
	{
		if (this.activeSheetIndex >= index && this.sheets.Count > 1)
		{
			this.activeSheetIndex++;
		}
		if (this.displayedTab >= index && this.sheets.Count > 1)
		{
			this.displayedTab++;
		}
	}

	/// <summary>A sheet was removed from a tab position.</summary>
	internal void p(int index)
	{
		if (this.activeSheetIndex >= index && this.activeSheetIndex > 0)
		{
			this.activeSheetIndex--;
		}
		if (this.displayedTab >= index && this.displayedTab > 0)
		{
			this.displayedTab--;
		}
		this.activeSheet = null;
	}

	/// <summary>Active cell read from a document: column and row.</summary>
	internal void g(int column)
	{
		this.activeColumn = column;
	}

	internal void u(int row)
	{
		this.activeRow = row;
	}

	internal void SetPrintInRows(int value)
	{
		this.printInRows = value;
	}

	internal void SetPrintInColumns(int value)
	{
		this.printInColumns = value;
	}

	#endregion

	#region Styles, fonts, formats

	internal ComponentCollection GetStyles()
	{
		return this.styles;
	}

	internal ComponentCollection Styles() { return this.GetStyles(); }
	internal ComponentCollection GetNamedStyles() { return this.GetStyles(); }
	internal ComponentCollection GetStyleViews() { return this.GetStyles(); }

	internal NodeCollection4 GetFonts()
	{
		return this.fonts;
	}

	internal NodeCollection4 Fonts() { return this.GetFonts(); }
	internal NodeCollection4 GetNodes() { return this.GetFonts(); }
	internal NodeCollection4 GetFontTable() { return this.GetFonts(); }

	/// <summary>The cell formats (XF records).</summary>
	internal VertexList GetCellFormats()
	{
		return this.cellFormats;
	}

	internal VertexList Formats() { return this.GetCellFormats(); }
	internal VertexList GetFormats() { return this.GetCellFormats(); }
	internal VertexList GetStyleList() { return this.GetCellFormats(); }
	internal VertexList GetStyleTable() { return this.GetCellFormats(); }

	/// <summary>The number formats (FORMAT records).</summary>
	internal SymbolTable GetNumberFormats()
	{
		return this.numberFormats;
	}

	internal SymbolTable NumberFormats() { return this.GetNumberFormats(); }

	/// <summary>Index of the cell format cells take when none is set.</summary>
	internal int GetDefaultStyleIndex()
	{
		return this.defaultStyleIndex;
	}

	internal int DefaultStyleIndex() { return this.GetDefaultStyleIndex(); }
	internal int DefaultFormatIndex() { return this.GetDefaultStyleIndex(); }

	internal void n(int index)
	{
		this.defaultStyleIndex = index;
	}

	internal bool HasStyle(int index)
	{
		return index >= 0 && index < this.cellFormats.Count;
	}

	/// <summary>The parent index that style formats carry.</summary>
	internal int av()
	{
		return this.styleParentIndex;
	}

	internal void k(int index)
	{
		this.styleParentIndex = index;
	}

	/// <summary>The shared cell format equal to the given one, added when there is none.</summary>
	internal CellFormat5 a(CellFormat5 format)
	{
		return this.cellFormats.Canonicalize(format);
	}

	/// <summary>A new cell format, a copy of the given one; <paramref name="style"/> makes it a style format.</summary>
	internal CellFormat5 a(ICellFormat template, bool style)
	{
		CellFormat5 format = new CellFormat5(this.cellFormats, this);
		if (template != null)
		{
			format.CopyFrom(template);
		}
		format.SetStyle(style);
		// A style has an XF of its own, which the styles' records point at by its index.
		return style ? this.cellFormats.Append(format) : format;
	}

	/// <summary>A new cell format with the default settings.</summary>
	internal CellFormat5 q(bool style)
	{
		return this.a((ICellFormat)null, style);
	}

	/// <summary>A style was removed: formats that pointed at it point at the default.</summary>
	internal void i(int index)
	{
		for (int i = 0; i < this.cellFormats.Count; i++)
		{
			CellFormat5 format = this.cellFormats.a(i);
			if (format.GetParentIndex() == index)
			{
				format.d(this.styleParentIndex);
			}
		}
	}

	internal FontItem Register(FontItem font)
	{
		return (FontItem)this.fonts.Resolve(font);
	}

	/// <summary>A font of its own for a format that shares one; <paramref name="register"/> adds it to the table.</summary>
	internal FontItem Unshare(FontItem font, bool register)
	{
		FontItem copy = (FontItem)font.Clone();
		return register ? this.Register(copy) : copy;
	}

	internal FontItem AddFont(IVisualElement template, bool register)
	{
		FontItem font = template == null ? new FontItem(this.Owner(), this) : (FontItem)((FontItem)template).Clone();
		return register ? this.Register(font) : font;
	}

	internal FontItem a(IVisualElement template, bool register)
	{
		return this.AddFont(template, register);
	}

	/// <summary>Fonts changed after a format edit: the fonts nothing uses any more are dropped.</summary>
	internal void CommitFonts()
	{
		this.fonts.ResetCache();
	}

	internal void Commit()
	{
		this.CommitFonts();
	}

	#endregion

	#region Names, links, strings

	internal ItemCollection GetNames()
	{
		return this.names;
	}

	internal ItemCollection GetNameTable() { return this.GetNames(); }

	/// <summary>The external workbooks referenced (SUPBOOK), the own workbook among them.</summary>
	internal ColumnCollection GetSupBooks()
	{
		return this.supBooks;
	}

	internal ColumnCollection GetLinks() { return this.GetSupBooks(); }

	/// <summary>The sheet references of formulas (EXTERNSHEET).</summary>
	internal RecordTable e4()
	{
		return this.externSheets;
	}

	internal int AddExternSheet(int supBook, int firstSheet, int lastSheet)
	{
		return this.externSheets.FindOrAddRecord(supBook, firstSheet, lastSheet);
	}

	internal int AddReference(int supBook, int firstSheet, int lastSheet)
	{
		return this.AddExternSheet(supBook, firstSheet, lastSheet);
	}

	/// <summary>Copies the sheet references of another workbook, its SUPBOOK indexes mapped; returns old index to new.</summary>
	internal Hashtable a(RecordTable source, Hashtable supBookMap)
	{
		Hashtable map = new Hashtable();
		RecordTable.Record[] records = source.Records();
		if (records == null)
		{
			return map;
		}
		for (int i = 0; i < records.Length; i++)
		{
			int supBook = records[i].Major();
			if (supBookMap != null && supBookMap.Contains(supBook))
			{
				supBook = (int)supBookMap[supBook];
			}
			map[i] = this.AddExternSheet(supBook, records[i].Minor(), records[i].Tag());
		}
		return map;
	}

	/// <summary>The shared string table (SST).</summary>
	internal DisplayOptions2 GetSharedStrings()
	{
		return this.sharedStrings;
	}

	internal DisplayOptions2 SharedStrings() { return this.GetSharedStrings(); }
	internal DisplayOptions2 GetDisplayOptions() { return this.GetSharedStrings(); }

	/// <summary>Before the string table drops unused strings, every sheet counts its strings in.</summary>
	internal void az()
	{
		for (int i = 0; i < this.worksheets.Count; i++)
		{
			this.worksheets[i].Refresh();
		}
	}

	/// <summary>The string table renumbered its strings: the sheets' string cells follow.</summary>
	internal void b(ArrayList offsets)
	{
		for (int i = 0; i < this.worksheets.Count; i++)
		{
			this.worksheets[i].AppendItems(offsets);
		}
	}

	/// <summary>Names were renumbered (old index to new): the sheets' formulas follow.</summary>
	internal void a(Hashtable map)
	{
		for (int i = 0; i < this.worksheets.Count; i++)
		{
			this.worksheets[i].AddProperties(map);
		}
	}

	/// <summary>Names were sorted into a new order: the sheets' formulas follow.</summary>
	internal void c(int[] order)
	{
		for (int i = 0; i < this.worksheets.Count; i++)
		{
			this.worksheets[i].ResetIndexes(order);
		}
	}

	internal ExcelReferenceParser GetParser()
	{
		return this.parser;
	}

	internal ExcelReferenceParser ReferenceParser() { return this.GetParser(); }
	internal ExcelReferenceParser GetFormulaEngine() { return this.GetParser(); }
	internal ExcelReferenceParser GetFormulaFormatter() { return this.GetParser(); }

	internal bool IsVolatileFunction(ushort function)
	{
		switch ((ValueCode)function)
		{
			case ValueCode.Now:
			case ValueCode.Today:
			case ValueCode.Rand:
			case ValueCode.Offset:
			case ValueCode.Indirect:
			case ValueCode.Cell:
			case ValueCode.Info:
				return true;
			default:
				return false;
		}
	}

	#endregion

	#region Settings and state

	internal SettingsStore GetSettings()
	{
		return this.settings;
	}

	internal SettingsStore GetProperties()
	{
		return this.properties;
	}

	internal NamedValue GetInfo()
	{
		if (this.info == null)
		{
			this.info = new NamedValue(string.Empty);
		}
		return this.info;
	}

	internal SettingsStore GetBuiltInProperties()
	{
		return this.properties;
	}

	internal SettingsStore GetCustomProperties()
	{
		return this.settings;
	}

	internal bool IsReadOnly()
	{
		return this.readOnly;
	}

	internal void SetReadOnly(bool value)
	{
		this.readOnly = value;
	}

	internal void SetTextImported(bool value)
	{
		this.textImported = value;
	}

	internal bool IsMacroEnabled()
	{
		return this.macroEnabled;
	}

	internal void SetMacroEnabled(bool value)
	{
		this.macroEnabled = value;
	}

	internal bool IsLoading()
	{
		return this.loading;
	}

	internal void SetLoading(bool value)
	{
		this.loading = value;
		if (!value)
		{
			ArrayList pending = this.pendingRefresh;
			this.pendingRefresh = new ArrayList();
			for (int i = 0; i < pending.Count; i++)
			{
				((CellBase)pending[i]).Refresh();
			}
		}
	}

	/// <summary>An object to complete once the workbook has been read.</summary>
	internal void a(CellBase item)
	{
		this.pendingRefresh.Add(item);
	}

	internal bool @as() { return this.IsLoading(); }

	internal bool GetRecalculation()
	{
		return this.recalculation;
	}

	internal void SetRecalculation(bool value)
	{
		this.recalculation = value;
	}

	internal void g(bool value) { this.SetRecalculation(value); }

	internal bool c4()
	{
		return this.precisionAsDisplayed;
	}

	/// <summary>Window options read from a document: right-to-left display and the yen-sign protection.</summary>
	internal void a(bool rightToLeft, bool protectYen)
	{
		this.rightToLeft = rightToLeft;
		this.protectYen = protectYen;
	}

	internal void SetFileName(string value)
	{
		this.fileName = value;
	}

	internal string cf()
	{
		return this.fileName == null ? string.Empty : Path.GetFileName(this.fileName);
	}

	internal string du() { return this.cf(); }

	internal string GetPassword()
	{
		return this.password;
	}

	internal void SetPassword(string value)
	{
		this.password = value;
	}

	internal OwnerContext GetOwnerContext()
	{
		return this.Owner();
	}

	#endregion

	#region Protection

	/// <summary>Protects the structure (sheets may not be added, moved or removed) and/or the windows.</summary>
	internal void Protect(bool windows, bool structure, string password)
	{
		this.protectWindows = windows;
		this.protectStructure = structure;
		this.protectionHash = password == null ? (ushort)0 : Document2.HashPassword(password);
	}

	internal void Unprotect(string password)
	{
		if (this.protectionHash != 0 && (password == null || Document2.HashPassword(password) != this.protectionHash))
		{
			throw new ArgumentException(Module.Decode("", 6));
		}
		this.protectWindows = false;
		this.protectStructure = false;
		this.protectionHash = 0;
	}

	internal bool IsStructureProtected()
	{
		return this.protectStructure;
	}

	internal bool IsWindowProtected()
	{
		return this.protectWindows;
	}

	internal ushort GetProtectionHash()
	{
		return this.protectionHash;
	}

	/// <summary>The 16-bit password verifier of [MS-XLS] 2.2.9 (PASSWORD record).</summary>
	internal static ushort HashPassword(string password)
	{
		int hash = 0;
		for (int i = password.Length - 1; i >= 0; i--)
		{
			hash = ((hash >> 14) & 0x01) | ((hash << 1) & 0x7FFF);
			hash ^= password[i];
		}
		hash = ((hash >> 14) & 0x01) | ((hash << 1) & 0x7FFF);
		hash ^= password.Length;
		hash ^= 0xCE4B;
		return (ushort)hash;
	}

	#endregion

	#region Pictures and packages

	internal ImageEncoder GetImageEncoder()
	{
		if (this.images == null)
		{
			this.images = new ImageEncoder(this.Owner(), this, new ShapeFrameEncoder());
		}
		return this.images;
	}

	internal ImageEncoder GetPictures() { return this.GetImageEncoder(); }

	internal CursorRecordSet GetCursorRecords()
	{
		if (this.cursorRecords == null)
		{
			this.cursorRecords = new CursorRecordSet(this.Owner(), this);
		}
		return this.cursorRecords;
	}

	/// <summary>The Office Open XML package the workbook was read from or is written to.</summary>
	internal DocumentPackage GetPackage()
	{
		if (this.package == null)
		{
			this.package = new DocumentPackage(this);
		}
		return this.package;
	}


	/// <summary>A graphics surface to measure text on.</summary>
	internal Graphics a5()
	{
		return Graphics.FromImage(Document2.MeasureSurface);
	}

	/// <summary>Releases the measuring surface of <see cref="a5"/>; nothing is kept between calls.</summary>
	internal void x(bool disposing)
	{
	}

	private static readonly Bitmap MeasureSurface = new Bitmap(1, 1);

	#endregion

	#region Units

	/// <summary>Width of the widest digit of the default font, in pixels.</summary>
	internal double MaxDigitWidth()
	{
		FontItem font = this.fonts.Count > 0 ? (FontItem)this.fonts[0] : null;
		if (font == null)
		{
			return 7d;
		}
		return Math.Round(font.MeasureChar('0').Width);
	}

	/// <summary>Pixels to a column width in characters of the default font's digits (5 pixels of padding).</summary>
	internal double a(double pixels)
	{
		double digit = this.MaxDigitWidth();
		return Math.Truncate((pixels - 5d) / digit * 100d + 0.5) / 100d;
	}

	/// <summary>A column width in characters to the width with padding that a default width of that many characters shows.</summary>
	internal double b(double characters)
	{
		double digit = this.MaxDigitWidth();
		double pixels = Math.Ceiling((characters * digit + 5d) / 8d) * 8d;
		return Math.Truncate((pixels - 5d) / digit * 256d) / 256d;
	}

	/// <summary>The inverse of <see cref="b(double)"/>: a shown width back to characters.</summary>
	internal double e(double width)
	{
		double digit = this.MaxDigitWidth();
		return Math.Truncate((width * digit + 5d) / digit * 256d) / 256d;
	}

	internal double PointsToUnits(double points)
	{
		return UnitConversion.Instance.ToBaseUnit(points, MeasureUnit.Point);
	}

	internal double UnitsToPixels(double units)
	{
		return UnitConversion.Instance.FromBaseUnit(units, MeasureUnit.Pixel);
	}

	#endregion

	#region Search

	internal CellRange FindFirst(bool value)
	{
		return this.worksheets.FirstByFlag(value);
	}

	internal CellRange FindFirst(DateTime value)
	{
		return this.worksheets.FirstByDate(value);
	}

	internal CellRange FindFirst(TimeSpan value)
	{
		return this.worksheets.FirstByTimeSpan(value);
	}

	#endregion

	internal void Close(bool saveChanges, string path)
	{
		if (saveChanges && path != null)
		{
			this.Save(path);
		}
		this.worksheets.DisposeAll();
		this.Dispose();
	}
}
