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

	public TextStyle i() { return alternateStyle; }
	public void a(TextStyle value) { alternateStyle = value; }
	public TextStyle h() { return defaultStyle; }
	public void c(TextStyle value) { defaultStyle = value; }
	public TextStyle a() { return headerStyle; }
	public void b(TextStyle value) { headerStyle = value; }
	public Alignment d() { return alignment; }
	public void a(Alignment value) { alignment = value; }
	public void a(Canvas value) { borderPen = value; }
	public float g() { return cellPadding; }
	public void a(float value) { cellPadding = value; }
	public float j() { return cellSpacing; }
	public void b(float value) { cellSpacing = value; }
	public int k() { return headerRowCount; }
	public void a(int value) { headerRowCount = value; }
	public bool b() { return repeatHeader; }
	public void a(bool value) { repeatHeader = value; }
	public bool c() { return showHeader; }
	public void b(bool value) { showHeader = value; }
}

/// <summary>
/// A table column: its width.
/// </summary>
internal class TableColumnImpl
{
	private float width;

	public float b() { return width; }
	public void a(float value) { width = value; }
}

/// <summary>
/// The columns of a table.
/// </summary>
internal class TableColumnListImpl
{
	private List<TableColumnImpl> columns = new List<TableColumnImpl>();

	public void b(TableColumnImpl column) { columns.Add(column); }
	public void a(int index, TableColumnImpl column) { columns.Insert(index, column); }
	public void a(TableColumnImpl column) { columns.Remove(column); }
	public void a(int index) { columns.RemoveAt(index); }
	public void a() { columns.Clear(); }
}

/// <summary>
/// A table: its columns.
/// </summary>
internal class TableImpl
{
	private TableColumnListImpl columns = new TableColumnListImpl();

	public TableColumnListImpl o() { return columns; }
}
