using System.Collections;
using System.Drawing;

/// <summary>
/// The members the XLSX and SpreadsheetML readers and writers call on other classes under their own
/// names, each the member of that class it stands for.
/// </summary>
internal static class PackageCalls
{
	/// <summary>The password a password handler gave.</summary>
	internal static string GetValue(this PathBuilder request) { return request.Status; }

	/// <summary>Whether a password handler cancelled.</summary>
	internal static bool IsCanceled(this PathBuilder request) { return request.IsActive; }

	internal static ZipEntry GetEntryAt(this ZipArchive archive, int index) { return archive[index]; }

	/// <summary>The path of a package part.</summary>
	internal static string GetPath(this ZipEntry entry) { return entry.FileName; }
	internal static string p(this ZipEntry entry) { return entry.FileName; }

	internal static Image GetImage(this IImageHolder holder) { return holder.GetSignature(); }

	/// <summary>Writes an encryption info stream.</summary>
	internal static void a(this CryptoBuilder builder, System.IO.Stream stream) { builder.Write(stream); }

	/// <summary>Whether a worksheet stands as it was read (its part is kept as it was).</summary>
	internal static bool IsUnmodified(this Worksheet sheet) { return !sheet.IsModified(); }

	/// <summary>The drawing anchors of a worksheet's shapes.</summary>
	internal static TileCollection GetDrawingTiles(this Worksheet sheet) { return sheet.GetTiles(); }

	/// <summary>The cell format (XF) of a row or column.</summary>
	internal static int GetLevel(this CellHandle handle) { return handle.Level(); }

	/// <summary>A table column's id, name, label, custom formula and totals-row function.</summary>
	internal static void a(this SubtotalFormula column, int id) { column.SetOffset(id); }
	internal static void b(this SubtotalFormula column, string name) { column.SetRangeName(name); }
	internal static void c(this SubtotalFormula column, string label) { column.SetTag(label); }
	internal static void a(this SubtotalFormula column, string formula) { column.SetCustomValue(formula); }
	internal static void a(this SubtotalFormula column, Operation function) { column.SetOperation(function); }
}

/// <summary>The members the XML readers call on the colour and drawing model under their own names.</summary>
internal static class ColorCalls
{
	/// <summary>The colour a colour value stands for in a workbook (its palette and theme).</summary>
	internal static Color b(this ColorValue value, Document2 document) { return value.ToColor(document); }

	/// <summary>A font's family name.</summary>
	internal static string af(this FontItem font) { return font.Title(); }
	internal static void b(this FontItem font, string name) { font.FamilyName(name); }

	/// <summary>The first colour of a pattern fill (the second is its back colour).</summary>
	internal static ColorValue a(this IFillHost fill) { return ((PatternFill)fill).GetTargetProxy(); }

	/// <summary>The first colour of a fill (the second is its paint surface).</summary>
	internal static ColorValue d(this IColorCollection fill) { return ((PatternFill)fill).GetTargetProxy(); }
}

/// <summary>The members the drawing text readers call on a text node under their own names.</summary>
internal static class StyledNodeCalls
{
	internal static IWorksheetPart Storage(this IStyledNode node) { return node.GetPart(); }
	internal static void SetIsEnabled(this IStyledNode node, bool value) { node.SetLinked(value); }
	internal static void SetMode(this IStyledNode node, ColumnKind2 value) { node.SetColumnKind(value); }
	internal static void SetFormat(this IStyledNode node, Precision value) { node.SetPrecision(value); }
	internal static void SetSource(this IStyledNode node, Pattern value) { node.SetPattern(value); }

	/// <summary>Drops the text runs that repeat the font of the run before them.</summary>
	internal static void Compact(this SortedIntMap runs) { runs.Normalize(); }
}

/// <summary>The members the drawing readers call on a sheet's shapes under their own names.</summary>
internal static class ShapeCalls
{
	internal static ShapeCollection Drawings(this Worksheet sheet) { return sheet.GetShapes(); }
	internal static void Add(this ShapeCollection shapes, CaptureBuffer picture) { shapes.AddShape(picture); }
	internal static IControlContainer bw(this ShapeCollection shapes) { return shapes.GetEnumerator2(); }
	internal static ShapeCollection GetDrawings(this Worksheet sheet) { return sheet.GetShapes(); }

	/// <summary>A new chart shape ("Chart n") on the sheet.</summary>
	internal static TextBoxBase CreateChart(this ShapeCollection shapes) { return shapes.GetItems(); }
}

/// <summary>The cell formats (XF) as the SpreadsheetML 2003 reader reaches them.</summary>
internal static class CellFormatCalls
{
	/// <summary>The workbook's cell format at an index.</summary>
	internal static CellFormat5 GetAt(this ComponentCollection styles, int index)
	{
		return ((Document2)styles.FindAncestor(typeof(Document2))).GetStyleList().GetAt(index);
	}

	/// <summary>The workbook's default cell format.</summary>
	internal static CellFormat5 GetDefault(this VertexList formats)
	{
		Document2 document = (Document2)formats.FindAncestor(typeof(Document2));
		return formats.GetAt(document.GetDefaultStyleIndex());
	}

	/// <summary>The default cell format of a worksheet's cells: the workbook's.</summary>
	internal static CellFormat5 GetDefaultStyle(this Worksheet sheet)
	{
		Document2 document = sheet.GetDocument();
		return document.GetStyleList().GetAt(document.GetDefaultStyleIndex());
	}

	/// <summary>A hyperlink on a range.</summary>
	internal static Hyperlink Add(this HyperlinkCollection links, CellRange range) { return links.CreateHyperlink(range); }

	/// <summary>The index of a cell format in the workbook.</summary>
	internal static int GetPosition(this CellFormat5 format) { return format.GetIndex(); }
}

/// <summary>
/// The members the SpreadsheetML 2003 writer reads a conditional format's formatting (<see cref="CellFormat2"/>,
/// over CF) by: whether it sets italic, strikeout, a fill and borders; its pattern and pattern colour; the colour
/// and style of its left border and the colour of its top border; the comparison of a cell-value rule.
/// </summary>
internal static class CellPropertiesCalls
{
	internal static bool HasItalic(this ICellProperties format) { return ((CellFormat2)format).Bold(); }
	internal static bool HasStrikeout(this ICellProperties format) { return ((CellFormat2)format).Shadowed(); }
	internal static bool HasFill(this ICellProperties format) { return ((CellFormat2)format).Hidden(); }
	internal static bool HasBorders(this ICellProperties format) { return ((CellFormat2)format).Flagged(); }
	internal static CellStyleKey FillPattern(this ICellProperties format) { return ((CellFormat2)format).DataKind(); }
	internal static Color GetPatternColor(this ICellProperties format) { return ((CellFormat2)format).PatternColor(); }
	internal static Color GetRightColor(this ICellProperties format) { return ((CellFormat2)format).BorderColor(); }
	internal static BorderStyle GetRightStyle(this ICellProperties format) { return ((CellFormat2)format).Outline(); }
	internal static Color GetBottomColor(this ICellProperties format) { return ((CellFormat2)format).FontColor(); }
	internal static AlignmentKind GetQualifier(this ICellProperties format) { return ((CellFormat2)format).Alignment(); }
}

/// <summary>The comments and borders as the SpreadsheetML 2003 writer reaches them.</summary>
internal static class CommentCalls
{
	/// <summary>The comment of a cell, if any.</summary>
	internal static CommentCore Find(this CommentList comments, int row, int column)
	{
		Worksheet sheet = (Worksheet)comments.FindAncestor(typeof(Worksheet));
		return sheet.GetTiles().a(row, column);
	}

	internal static string GetText(this ISheetItem comment) { return ((CommentCore)comment).p(); }

	internal static IWorksheetPart GetContent(this ISheetItem comment) { return ((CommentCore)comment).o(); }

	internal static ICommentSettings GetBorder(this BorderSetCore borders, Style side) { return borders.GetItem(side); }
}

/// <summary>The defined names of a workbook or sheet as the XML readers and writers reach them.</summary>
internal static class NameCalls
{
	internal static CellFormula NotifyEntries(this IRowSet names, int index) { return (CellFormula)((System.Collections.IList)names)[index]; }

	internal static CellFormula d(this IRowSet names, string name) { return names.Find(name); }
}

/// <summary>The sheet parts the SpreadsheetML 2003 reader sets under its own names.</summary>
internal static class SheetPartCalls
{
	/// <summary>The header text of the page setup.</summary>
	internal static void o(this CellBuilder setup, string text) { ((PageSetup)setup).SetHeaderText(text); }

	/// <summary>The footer text of the page setup.</summary>
	internal static void n(this CellBuilder setup, string text) { ((PageSetup)setup).Text(text); }

	/// <summary>The comments of a sheet, by cell.</summary>
	internal static TileCollection GetPanels(this Worksheet sheet) { return sheet.GetTiles(); }

	/// <summary>The comment of a cell, made when the cell has none.</summary>
	internal static CommentCore GetAt(this TileCollection comments, int row, int column) { return comments.GetOrCreateTile(row, column); }
}

/// <summary>The formula records the XLSX reader fills under its own names.</summary>
internal static class FormulaRecordCalls
{
	/// <summary>The tokens of an array formula (ARRAY).</summary>
	internal static void Payload(this StoredRecord record, FormulaToken[] tokens) { record.Entries(tokens); }
}

/// <summary>The workbook of a worksheet, as the XLSX reader names it.</summary>
internal static class WorkbookCalls
{
	internal static Document2 GetWorkbookGlobals(this Worksheet sheet) { return sheet.GetDocument(); }
}

/// <summary>A chart line's automatic flag, as the chart part reader sets it.</summary>
internal static class ChartLineCalls
{
	internal static void c(this StyleDescriptor line, bool automatic) { line.IsEnabled = automatic; }
}

/// <summary>Range and region calls of the XLSX reader and the pivot cache writer under their names.</summary>
internal static class RangeCalls
{
	/// <summary>The sheet of a range.</summary>
	internal static Worksheet ed(this CellRange range) { return range.GetWorksheet(); }

	/// <summary>Adds a format region of a sheet (or takes the equal one it has).</summary>
	internal static Region2 a(this RegionCollection regions, Region2 region) { return regions.GetOrAddRegion(region); }
}

/// <summary>A drawing shape's name and alternative text, as the shape reader sets them.</summary>
internal static class ShapeTextCalls
{
	internal static void a(this IDeepCopyable shape, string name) { shape.SetName(name); }
	internal static void b(this IDeepCopyable shape, string text) { shape.SetText(text); }
}

/// <summary>The defined names the XLSX reader makes: sheet-local and workbook names, hidden, and their sheet.</summary>
internal static class DefinedNameCalls
{
	/// <summary>A new sheet-local name.</summary>
	internal static CellFormula a(this IRowSet names, string name) { return names.Find(name); }

	/// <summary>A new workbook name.</summary>
	internal static CellFormula c(this ItemCollection names, string name) { return names.Remove(name); }

	/// <summary>Whether the name is hidden (NAME fHidden).</summary>
	internal static void f(this CellFormula name, bool hidden) { name.GetRecord().FlagZeroZero2(hidden); }

	/// <summary>The 1-based index of the sheet a name is local to (NAME itab).</summary>
	internal static void b(this MetadataRecord record, ushort sheet) { record.Extra(sheet); }
}

/// <summary>The data validations of a sheet, as the XLSX reader adds them.</summary>
internal static class ValidationCalls
{
	/// <summary>The validations under a DVAL header (made when the sheet has none under an equal one).</summary>
	internal static ItemCollection7 Add(this NodeCollection3 validations, RecordHeader header) { return validations.GetOrAddNode(header); }
}

/// <summary>The merged area a cell starts, as the SpreadsheetML 2003 writer looks it up.</summary>
internal static class MergeCalls
{
	internal static RectangleTable.RectangleEntry GetEntry(this ChangeLog merges, System.Drawing.Rectangle cell) { return merges.FindEntry(cell); }
}

/// <summary>The value of a sheet's named entry, as the 2003 reader sets it.</summary>
internal static class NamedEntryCalls
{
	internal static void a(this INameProvider2 entry, string value) { entry.SetValue(value); }
}

/// <summary>The workbook's font lookups made ready before the 2003 reader adds the fonts of a text's runs.</summary>
internal static class FontCacheCalls
{
	internal static void Prepare(this Document2 document) { document.CommitFonts(); }
}

/// <summary>A theme offset given in millimetres as a number of pixels, as the theme reader reads it.</summary>
internal static class MeasureCalls
{
	internal static int GetPixPerColum(this DisplayOptions2 display, string millimetres, bool vertical)
	{
		double value = double.Parse(millimetres, System.Globalization.CultureInfo.InvariantCulture);
		return (int)UnitConversion.Instance.ConvertUnits(value, MeasureUnit.Millimeter, MeasureUnit.Pixel);
	}
}
