using Valrozo.Documents.Pdf;
using System.Collections.Generic;

/// <summary>
/// The settings of a table style: cell styles, border pen, padding, spacing and header rows.
/// </summary>
internal class TableStyleImpl
{
	private TextStyle alternateStyle;
	private TextStyle defaultStyle;
	private TextStyle headerStyle;
	private Alignment alignment;
	private Canvas borderPen;
	private float cellPadding;
	private float cellSpacing;
	private int headerRowCount;
	private bool repeatHeader;
	private bool showHeader;

	public TextStyle GetAlternateStyle() { return alternateStyle; }
	public void SetAlternateStyle(TextStyle value) { alternateStyle = value; }
	public TextStyle GetDefaultStyle() { return defaultStyle; }
	public void SetDefaultStyle(TextStyle value) { defaultStyle = value; }
	public TextStyle GetHeaderStyle() { return headerStyle; }
	public void SetHeaderStyle(TextStyle value) { headerStyle = value; }
	public Alignment GetAlignment() { return alignment; }
	public void SetAlignment(Alignment value) { alignment = value; }
	public void SetBorderPen(Canvas value) { borderPen = value; }
	public float GetCellPadding() { return cellPadding; }
	public void SetCellPadding(float value) { cellPadding = value; }
	public float GetCellSpacing() { return cellSpacing; }
	public void SetCellSpacing(float value) { cellSpacing = value; }
	public int GetHeaderRowCount() { return headerRowCount; }
	public void SetHeaderRowCount(int value) { headerRowCount = value; }
	public bool GetRepeatHeader() { return repeatHeader; }
	public void SetRepeatHeader(bool value) { repeatHeader = value; }
	public bool GetShowHeader() { return showHeader; }
	public void SetShowHeader(bool value) { showHeader = value; }
}

/// <summary>
/// A table column: its width.
/// </summary>
internal class TableColumnImpl
{
	private float width;

	public float GetWidth() { return width; }
	public void SetWidth(float value) { width = value; }
}

/// <summary>
/// The columns of a table.
/// </summary>
internal class TableColumnListImpl
{
	private List<TableColumnImpl> columns = new List<TableColumnImpl>();

	public void Add(TableColumnImpl column) { columns.Add(column); }
	public void Insert(int index, TableColumnImpl column) { columns.Insert(index, column); }
	public void Remove(TableColumnImpl column) { columns.Remove(column); }
	public void RemoveAt(int index) { columns.RemoveAt(index); }
	public void Clear() { columns.Clear(); }
}

/// <summary>
/// A table: its columns.
/// </summary>
internal class TableImpl
{
	private TableColumnListImpl columns = new TableColumnListImpl();

	public TableColumnListImpl GetColumns() { return columns; }
}
