/*
 * Holds the state needed while writing a spreadsheet out: the shared string table, the range of
 * cells written and the style indexes of rows, cells and columns. WriteCell drives a single cell.
 * It fills in a default data type, switches unformatted dates to a built-in number format, writes
 * the value and adds shared strings through GetSharedStringIndex, widens the Min/Max bounds and
 * resolves the style index. WriteWorksheetDimension and Finish read what the cell writes gathered,
 * so they belong after all cells are written. Parts and RelationshipIds are not set by the
 * constructor and must be assigned before WritePicture is called.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Spreadsheets;

internal class ExcelWritingContext : WriteContext
{
  public ExcelWritingContext(SpreadsheetDocument document)
  {
    this.Document = document;
    this.Book = document.Workbook;
    // Each rich text maps to its position in StringTable, so dictionary entries and table elements
    // stay in the same order.
    this.SharedStrings = new Dictionary<RichText, uint>();
    this.StringTable = new SharedStringTableNode();
    // This sequence starts at 0 and serves NextAxisId, apart from the local sequence that LinkAxes
    // creates.
    this.AxisIds = new RelationshipIdSequence(0);
  }

  public override string WritePicture(Valrozo.Documents.Drawing.Picture picture)
  {
    // The relationship id is used both as the name of the new image part and as the value handed
    // back to the caller.
    string name = this.RelationshipIds.NextRelationshipId();
    this.Parts.d3<ImageData>(picture.ContentType, name).a(picture.GetStream());
    return name;
  }

  /// <summary>
  /// All four bounds stay null until UpdateDimension sees the first written cell.
  /// </summary>
  public int? MinColumn { get; set; }

  public int? MinRow { get; set; }

  public int? MaxColumn { get; set; }

  public int? MaxRow { get; set; }

  private SharedStringTableNode StringTable { get; set; }

  public SpreadsheetDocument Document { get; private set; }

  public Workbook Book { get; private set; }

  public ExportSettings2 Drawings { get; set; }

  public WorkbookSource Theme { get; set; }

  public Dictionary<RichText, uint> SharedStrings { get; private set; }

  /// <summary>
  /// A cell without rich text gets one built from its plain text, stored back on the cell, so equal
  /// texts share one entry. Dictionary equality of RichText decides whether two cells reuse an
  /// index.
  /// </summary>
  public uint GetSharedStringIndex(TextCell cell)
  {
    uint index = 0;
    if (cell.GetRichTextValue() == null)
      cell.SetRichTextValue(new RichText(cell.GetText()));
    if (cell.GetRichTextValue() != null && this.SharedStrings.TryGetValue(cell.GetRichTextValue(), out index))
      return index;
    // Using the count as the new index numbers the entries 0, 1, 2 in the order they are appended,
    // so the third distinct string gets 2.
    index = (uint) this.SharedStrings.Count;
    // Any failure while adding removes the dictionary entry again and is passed on to the caller.
    bool added = false;
    try
    {
      this.SharedStrings.Add(cell.GetRichTextValue(), index);
      added = true;
      SharedStringElement element = new SharedStringElement();
      SheetXmlConverter.WriteRichText(cell.GetRichTextValue(), (RichTextBase) element);
      this.StringTable.a(new XmlNode[1]{ (XmlNode) element });
    }
    catch (Exception)
    {
      if (added)
        this.SharedStrings.Remove(cell.GetRichTextValue());
      throw;
    }
    return index;
  }

  /// <summary>
  /// Both values come from the number of distinct strings, so strings added after this call are not
  /// counted.
  /// </summary>
  public SharedStringTableNode Finish()
  {
    this.StringTable.a(new UIntValue((uint) this.SharedStrings.Count));
    this.StringTable.b(new UIntValue((uint) this.SharedStrings.Count));
    return this.StringTable;
  }

  public void WriteRow(Valrozo.Documents.Spreadsheets.Row row, RowContext context)
  {
    this.ApplyRowStyle(row, context);
  }

  public void WriteSheetProperties(SheetDataCollection sheetData, RowsNode rows)
  {
  }

  public void WriteChartsheet(Chartsheet chartsheet, ParentElement2 element)
  {
  }

  /// <summary>
  /// With no cell written the dimension is "A1". If the min and max rows and columns are equal it
  /// is a single address, otherwise a "first:last" range. Equal rows alone still give a range.
  /// </summary>
  public void WriteWorksheetDimension(Valrozo.Documents.Spreadsheets.Worksheet worksheet, IElementContainer container)
  {
    if (container.c() == null)
      container.a(new DimensionElement());
    if (!this.MinColumn.HasValue && !this.MinRow.HasValue && !this.MaxColumn.HasValue && !this.MaxRow.HasValue)
    {
      container.c().a(StringValue.a("A1"));
      return;
    }
    int? minRow = this.MinRow;
    int? maxRow = this.MaxRow;
    int? minColumn = this.MinColumn;
    int? maxColumn = this.MaxColumn;
    if (minRow == maxRow && minColumn == maxColumn)
    {
      container.c().a(StringValue.a(CellAddress.a(this.MinRow.Value, this.MinColumn.Value)));
      return;
    }
    container.c().a(StringValue.a(string.Format("{0}:{1}", (object) CellAddress.a(this.MinRow.Value, this.MinColumn.Value), (object) CellAddress.a(this.MaxRow.Value, this.MaxColumn.Value))));
  }

  public void SkipCell(Valrozo.Documents.Spreadsheets.Cell cell, CellContext context)
  {
  }

  /// <summary>
  /// Style is resolved after the date handling, so the style lookup sees the changed number format.
  /// </summary>
  public void WriteCell(Valrozo.Documents.Spreadsheets.Cell cell, CellContext context)
  {
    CellValueType? dataType1 = cell.DataType;
    if (!dataType1.HasValue)
      cell.DataType = new CellValueType?(CellValueType.SharedString);
    CellValueType? dataType2 = cell.DataType;
    // A date with no format code, an empty code or "General" in any letter case gets built-in
    // format id 14, and its custom format is dropped.
    if (dataType2.GetValueOrDefault() == CellValueType.Date && dataType2.HasValue && (cell.CellFormat.NumberingFormat == null || string.IsNullOrEmpty(cell.CellFormat.NumberingFormat.FormatCode) || string.Compare(cell.CellFormat.NumberingFormat.FormatCode, "General", true) == 0))
    {
      cell.CellFormat.NumberFormatId = new int?(14);
      cell.CellFormat.NumberingFormat = (NumberingFormat) null;
      cell.CellFormat.ApplyNumberFormat = new bool?(true);
    }
    CellValueType? dataType3 = cell.DataType;
    if (dataType3.GetValueOrDefault() == CellValueType.InlineString && dataType3.HasValue && context.p() != null && !string.IsNullOrEmpty(context.p().x()))
      context.p().a(EnumConverter<ColumnWidthMode>.b(ColumnWidthMode.b));
    this.WriteCellValue(cell, context);
    this.UpdateDimension(cell);
    this.ApplyCellStyle(cell, context);
    CellValueType? dataType4 = cell.DataType;
    // Date cells end with their data type cleared on the element.
    if (dataType4.GetValueOrDefault() != CellValueType.Date || !dataType4.HasValue)
      return;
    ((CellElement) context).a((EnumConverter<CellDataType>) null);
  }

  /// <summary>
  /// Only a changed row format is registered. The stylesheet index goes on both the row and its
  /// element, together with the custom-format flag.
  /// </summary>
  private void ApplyRowStyle(Valrozo.Documents.Spreadsheets.Row row, RowContext context)
  {
    if (!row.IsCellFormatDirty())
      return;
    int index = this.Book.StyleSheeet.a(row.CellFormat);
    row.StyleIndex = new int?(index);
    context.a(UIntValue.a((uint) index));
    row.CustomFormat = new bool?(true);
    context.a(BoolValue.a(true));
  }

  private void ApplyCellStyle(Valrozo.Documents.Spreadsheets.Cell cell, CellContext context)
  {
    if (!cell.IsFormatDirty())
      return;
    int index = this.Book.StyleSheeet.a(cell.CellFormat);
    cell.StyleIndex = new int?(index);
    context.a(UIntValue.a((uint) index));
  }

  /// <summary>
  /// Nothing is written when the value, its text or the element's data type is missing. Empty text
  /// becomes Str with a null value. InlineStr writes the text itself. S writes a shared string
  /// index. Str writes a shared index without a formula and keeps the text when there is a formula.
  /// Other types write nothing.
  /// </summary>
  private void WriteCellValue(Valrozo.Documents.Spreadsheets.Cell cell, CellContext context)
  {
    if (cell.CellValue == null)
      return;
    if (cell.CellValue.GetText() == null || context.a() == null || !context.a().HasValueCore())
      return;
    if (cell.CellValue.GetText().Length == 0)
    {
      context.a().c(CellDataType.Str);
      context.p().b((string) null);
      return;
    }
    switch (context.a().a())
    {
      case CellDataType.InlineStr:
        context.a().c(CellDataType.InlineStr);
        context.p().b(cell.CellValue.GetText());
        return;
      case CellDataType.S:
        context.a().c(CellDataType.S);
        context.p().b(this.GetSharedStringIndex(cell.CellValue).ToString());
        return;
      case CellDataType.Str:
        if (string.IsNullOrEmpty(cell.Formula))
        {
          context.a().c(CellDataType.S);
          context.p().b(this.GetSharedStringIndex(cell.CellValue).ToString());
          return;
        }
        context.a().c(CellDataType.Str);
        context.p().b(cell.CellValue.GetText());
        return;
      default:
        return;
    }
  }

  /// <summary>
  /// Nullable comparisons with null are false, hence the HasValue checks. For example, cells at row
  /// 2 col 5 and row 4 col 3 give rows 2–4 and columns 3–5.
  /// </summary>
  private void UpdateDimension(Valrozo.Documents.Spreadsheets.Cell cell)
  {
    if (!this.MinColumn.HasValue || cell.ColumnIndex < this.MinColumn)
      this.MinColumn = cell.ColumnIndex;
    if (!this.MaxColumn.HasValue || cell.ColumnIndex > this.MaxColumn)
      this.MaxColumn = cell.ColumnIndex;
    if (!this.MinRow.HasValue || cell.RowIndex < this.MinRow)
      this.MinRow = cell.RowIndex;
    if (!this.MaxRow.HasValue || cell.RowIndex > this.MaxRow)
      this.MaxRow = cell.RowIndex;
  }

  public UnsignedRelationshipIdCounter PictureIds { get; set; }

  public DrawingPart Parts { get; set; }

  public UnsignedRelationshipIdCounter RelationshipIds { get; set; }

  public RelationshipIdSequence AxisIds { get; set; }

  /// <summary>
  /// Unlike rows and cells, the index is written only to the element and not stored on the column.
  /// </summary>
  internal void ApplyColumnStyle(Valrozo.Documents.Spreadsheets.Column column, ColumnElement element)
  {
    if (!column.IsFormatDirty())
      return;
    int index = this.Book.StyleSheeet.a(column.CellFormat);
    element.a(UIntValue.a((uint) index));
  }

  internal int NextAxisId() => this.AxisIds.NextValue();
}
