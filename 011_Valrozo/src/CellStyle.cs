using System.Collections.Generic;

/// <summary>The tables of a worksheet, in the order they were added.</summary>
internal class CellStyle : IBinaryList
{
	private readonly List<OptionSet> tables = new List<OptionSet>();

	public int Count
	{
		get { return this.tables.Count; }
	}

	public OptionSet this[int index]
	{
		get { return this.tables[index]; }
	}

	public OptionSet a(string name, CellRange range)
	{
		OptionSet table = new OptionSet(name, range);
		table.b(this.tables.Count + 1);
		this.tables.Add(table);
		return table;
	}
}
