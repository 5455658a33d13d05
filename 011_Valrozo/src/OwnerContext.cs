using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;

/// <summary>
/// The factory every workbook object is created through (passed to each <see cref="ProxyWrapper"/>), and the
/// defaults new workbooks take: file format, separators, default font and sizes.
/// </summary>
internal partial class OwnerContext : IContextProvider
{
	private DocumentCollection documents;

	internal OwnerContext()
	{
		this.documents = new DocumentCollection(this, this);
	}

	IContextProvider IContextProvider.GetOwnerProxy()
	{
		return null;
	}

	IContextProvider IContextProvider.GetTargetProxy()
	{
		return null;
	}

	#region Defaults

	/// <summary>The file format new workbooks take: BIFF8.</summary>
	internal SerializationContext GetDefaultContext()
	{
		return SerializationContext.Default2;
	}

	internal SerializationContext GetDefaultFormat()
	{
		return this.GetDefaultContext();
	}

	/// <summary>The separator of text files: the list separator of the current culture.</summary>
	internal string GetDefaultSeparator()
	{
		return CultureInfo.CurrentCulture.TextInfo.ListSeparator;
	}

	internal string GetTextSeparator()
	{
		return this.GetDefaultSeparator();
	}

	/// <summary>The digit group separator of numbers: that of the current culture.</summary>
	internal string n()
	{
		return CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
	}

	/// <summary>Name of the default font.</summary>
	internal string m()
	{
		return "Arial";
	}

	/// <summary>Size of the default font, in points.</summary>
	internal double ab()
	{
		return 10d;
	}

	/// <summary>Default column width, in characters of the default font.</summary>
	internal double p()
	{
		return 8.43;
	}

	/// <summary>Default row height, in points.</summary>
	internal double r()
	{
		return 12.75;
	}

	/// <summary>Bytes a cell block grows by when its multiple-cell records are split.</summary>
	internal int ai()
	{
		return 512;
	}

	/// <summary>Whether a sheet's used area keeps its empty edge rows and columns.</summary>
	internal bool i()
	{
		return true;
	}

	internal int GetIndex() { return this.ai(); }
	internal int GetMode() { return this.ai(); }

	/// <summary>The height of a row without a height of its own, in twips.</summary>
	internal int MaxSize() { return 255; }

	/// <summary>A page setup for a sheet.</summary>
	/// <summary>An empty range of several areas of a sheet.</summary>
	internal IItemCollection GetItemCollection(Worksheet sheet)
	{
		return new CellRangeList(sheet);
	}

	internal PageSetup GetPageSettings(SheetBase sheet)
	{
		return new CellBuilder(this, sheet);
	}

	/// <summary>Checks that a range belongs to a sheet still in its workbook.</summary>
	internal void c(CellRange range)
	{
		((CellRange2)range).CheckValid();
	}
	internal int l() { return this.ai(); }
	internal int GetDefaults() { return this.ai(); }

	/// <summary>Options of how sheets are written.</summary>
	internal TextAlignment h()
	{
		return TextAlignment.None;
	}

	internal int FormatVersion()
	{
		return this.ai();
	}

	/// <summary>Whether cell blocks are read lazily, through the INDEX and ROW records; they are read at once.</summary>
	internal bool f()
	{
		return false;
	}

	#endregion

	#region Workbooks

	internal DocumentCollection GetDocuments()
	{
		return this.documents;
	}

	internal Document2 GetActiveDocument()
	{
		return this.documents.Count == 0 ? null : this.documents[this.documents.Count - 1];
	}

	/// <summary>A new workbook with one worksheet.</summary>
	internal Document2 CreateWorkbook(object parent, SerializationContext format)
	{
		return this.CreateWorkbook(parent, 1, format);
	}

	/// <summary>A new workbook with <paramref name="sheetCount"/> worksheets.</summary>
	internal Document2 CreateWorkbook(object parent, int sheetCount, SerializationContext format)
	{
		Document2 document = new Document2(this, parent, format, sheetCount);
		document.Initialize();
		return document;
	}

	/// <summary>A workbook read from a stream: BIFF in a compound file, or an Office Open XML package.</summary>
	internal Document2 CreateWorkbook(object parent, Stream stream, SerializationContext format)
	{
		return new Document2(this, parent, stream, null, format);
	}

	/// <summary>A workbook with one worksheet holding the text of a delimited file, from <paramref name="row"/>, <paramref name="column"/> on.</summary>
	internal Document2 CreateWorkbook(object parent, Stream stream, string separator, int row, int column, SerializationContext format)
	{
		Document2 document = this.CreateWorkbook(parent, 1, format);
		document.LoadText(stream, separator, row, column);
		return document;
	}

	/// <summary>A workbook read from a file, opened for reading only when <paramref name="readOnly"/>.</summary>
	internal Document2 CreateWorkbook(object parent, string path, bool readOnly, string password, SerializationContext format)
	{
		FileShare share = readOnly ? FileShare.ReadWrite : FileShare.Read;
		using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, share))
		{
			Document2 document = new Document2(this, parent, stream, password, Document2.DetectFormat(stream, format));
			document.SetFileName(Path.GetFullPath(path));
			document.SetReadOnly(readOnly);
			return document;
		}
	}

	internal Document2 CreateDocument(DocumentCollection parent, SerializationContext format)
	{
		return new Document2(this, parent, format, 1);
	}

	internal Document2 CreateDocument(DocumentCollection parent, int sheetCount, SerializationContext format)
	{
		return new Document2(this, parent, format, sheetCount);
	}

	internal Document2 CreateDocument(DocumentCollection parent, string path, ControlSite site, SerializationContext format)
	{
		return this.CreateDocument(parent, path, site, false, null, format);
	}

	internal Document2 CreateDocument(DocumentCollection parent, string path, SerializationContext format)
	{
		return this.CreateDocument(parent, path, ControlSite.Default, false, null, format);
	}

	internal Document2 CreateDocument(DocumentCollection parent, string path, ControlSite site, bool readOnly, string password, SerializationContext format)
	{
		Document2 document = this.CreateWorkbook(parent, path, readOnly, password, format);
		return document;
	}

	internal Document2 CreateDocument(DocumentCollection parent, Stream stream, ControlSite site, SerializationContext format)
	{
		return new Document2(this, parent, stream, null, Document2.DetectFormat(stream, format));
	}

	internal Document2 CreateDocument(DocumentCollection parent, Stream stream, SerializationContext format)
	{
		return new Document2(this, parent, stream, null, format);
	}

	internal Document2 CreateDocument(DocumentCollection parent, Stream stream, string separator, int row, int column, SerializationContext format)
	{
		return this.CreateWorkbook(parent, stream, separator, row, column, format);
	}

	/// <summary>Asks the host for the password of an encrypted package; no host is attached, so none is given.</summary>
	internal bool OnPasswordRequired(DocumentPackage package, PathBuilder path)
	{
		return false;
	}

	/// <summary>Asks the host for another password after a wrong one; none is given.</summary>
	internal bool OnPasswordRetry(DocumentPackage package, PathBuilder path)
	{
		return false;
	}

	internal CompoundFile OpenCompoundFile(Stream stream)
	{
		return new CompoundFile(stream);
	}

	internal CompoundFile CreateCompoundFile()
	{
		return new CompoundFile();
	}

	#endregion

	#region Sheets, styles, fonts

	/// <summary>A new empty worksheet of a workbook.</summary>
	internal Worksheet j(NodeCollection2 sheets)
	{
		return new Worksheet(this, sheets);
	}

	/// <summary>A worksheet read from a BIFF stream.</summary>
	internal Worksheet a(NodeCollection2 sheets, RecordReader reader, ControlSite site, bool hasXF, Hashtable tableStyle, IBlockWriter writer)
	{
		return new Worksheet(this, sheets, reader, site, hasXF, tableStyle, writer);
	}

	/// <summary>A style read from a STYLE record.</summary>
	internal CellStyle3 CreateStyle(Document2 document, FlagSet record)
	{
		return new CellStyle3(document, record);
	}

	internal CellStyle3 a(Document2 document, FlagSet record)
	{
		return this.CreateStyle(document, record);
	}

	internal CellStyle3 a(Document2 document, string name, bool builtIn)
	{
		return new CellStyle3(document, name, null, builtIn);
	}

	internal CellView a(Document2 document, string name)
	{
		return new CellStyle3(document, name);
	}

	internal CellView a(Document2 document, string name, CellStyle3 template)
	{
		return new CellStyle3(document, name, template);
	}

	/// <summary>A font made from a FONT record.</summary>
	internal FontItem a(object parent, FontProperties record)
	{
		return new FontItem(this, parent, record);
	}

	/// <summary>A range of a worksheet, from column and row to column and row (1-based).</summary>
	internal CellRange2 a(object sheet, int firstColumn, int firstRow, int lastColumn, int lastRow)
	{
		return new CellRange2(this, sheet, firstColumn, firstRow, lastColumn, lastRow);
	}

	internal CellRange2 CreateRange(object sheet, int firstColumn, int firstRow, int lastColumn, int lastRow)
	{
		return this.a(sheet, firstColumn, firstRow, lastColumn, lastRow);
	}

	/// <summary>A range of one cell (1-based).</summary>
	internal CellRange2 CreateRange(object sheet, int column, int row)
	{
		return this.a(sheet, column, row, column, row);
	}

	/// <summary>The range of the cell a cell record stands for.</summary>
	internal CellRange2 CreateRange(object sheet, RecordBase2 record, bool keep)
	{
		CellAddress cell = (CellAddress)record;
		return this.a(sheet, cell.RightValue() + 1, cell.LeftValue() + 1, cell.RightValue() + 1, cell.LeftValue() + 1);
	}

	/// <summary>A block of conditional formatting read from a CONDFMT record and its CF records.</summary>
	internal Cursor CreateCursor(Worksheet sheet, ItemHandle header, IList records)
	{
		return new Cursor(this, sheet.GetSortState(), header, records);
	}

	internal Hyperlink a(HyperlinkCollection links, CellRange range)
	{
		return new Hyperlink(this, links, range);
	}

	internal CellView2 a(ItemCollection7 host, RecordTable3 record)
	{
		return new CellView2(host, record);
	}

	#endregion

	#region Shapes

	internal CanvasPanel CreateCanvas(ShapeCollection shapes, bool initDefaults)
	{
		return new CanvasPanel(this, shapes, initDefaults);
	}

	/// <summary>A comment shape for the XML readers, which set its attributes next.</summary>
	internal ChartLayoutCore c(ShapeCollection shapes)
	{
		return this.CreateCanvas(shapes, true);
	}

	internal TextBoxControl CreateTextBox(ShapeCollection shapes)
	{
		return new TextBoxControl(this, shapes);
	}

	internal CheckBoxItem CreateCheckBox(ShapeCollection shapes)
	{
		return new CheckBoxItem(this, shapes);
	}

	internal ChartItem CreateDropDown(ShapeCollection shapes)
	{
		return new ChartItem(this, shapes);
	}

	internal ChartItem CreateChartItem(ShapeCollection shapes)
	{
		return new ChartItem(this, shapes);
	}

	internal ChartLayoutCore CreateComment(ShapeCollection shapes, FrameElement frame, ControlSite site)
	{
		return new TextBoxControl(this, shapes, frame, site);
	}

	#endregion

	#region Buffers and images

	/// <summary>A byte buffer for cell and string records; <paramref name="heap"/> is zero for managed memory.</summary>
	internal static BinaryAccessor Create(IntPtr heap, SerializationContext context)
	{
		return new ByteBuffer();
	}

	internal static BinaryAccessor a(IntPtr heap, SerializationContext context)
	{
		return OwnerContext.Create(heap, context);
	}

	internal static Image LoadImage(Stream stream)
	{
		return Image.FromStream(stream);
	}

	internal static Image a(Stream stream)
	{
		return OwnerContext.LoadImage(stream);
	}

	#endregion
}
