using System.Collections.Generic;

/// <summary>
/// A table of a worksheet (an XML table part): its range, id and name, its header and totals rows,
/// its style and stripes, and its columns (<see cref="SubtotalFormula"/>, each with its totals-row
/// formula).
/// </summary>
internal class OptionSet
{
	private readonly List<SubtotalFormula> columns = new List<SubtotalFormula>();
	private readonly string name;
	private CellRange range;
	private int id;
	private string displayName;
	private int headerRows = 1;
	private bool totalsRow;
	private KeyCode style;
	private bool rowStripes;
	private bool columnStripes;

	internal OptionSet(string name, CellRange range)
	{
		this.name = name;
		this.range = range;
	}

	internal string GetName()
	{
		return this.name;
	}

	/// <summary>The range of the table.</summary>
	internal CellRange h()
	{
		return this.range;
	}

	internal void SetRange(CellRange value)
	{
		this.range = value;
	}

	/// <summary>The columns.</summary>
	internal IList<SubtotalFormula> a()
	{
		return this.columns;
	}

	internal int GetId()
	{
		return this.id;
	}

	internal void b(int value)
	{
		this.id = value;
	}

	internal string GetDisplayName()
	{
		return this.displayName;
	}

	internal void a(string value)
	{
		this.displayName = value;
	}

	/// <summary>The number of header rows (0 or 1).</summary>
	internal int GetHeaderRows()
	{
		return this.headerRows;
	}

	internal void a(int value)
	{
		this.headerRows = value;
	}

	internal bool HasTotalsRow()
	{
		return this.totalsRow;
	}

	internal void c(bool value)
	{
		this.totalsRow = value;
	}

	internal KeyCode GetStyle()
	{
		return this.style;
	}

	internal void a(KeyCode value)
	{
		this.style = value;
	}

	internal bool HasRowStripes()
	{
		return this.rowStripes;
	}

	internal void b(bool value)
	{
		this.rowStripes = value;
	}

	internal bool HasColumnStripes()
	{
		return this.columnStripes;
	}

	internal void a(bool value)
	{
		this.columnStripes = value;
	}
}
