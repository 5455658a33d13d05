/// <summary>The tables of a worksheet (<see cref="CellStyle"/>).</summary>
internal interface IBinaryList
{
	int Count { get; }

	OptionSet this[int index] { get; }

	/// <summary>Adds a table over a range.</summary>
	OptionSet a(string name, CellRange range);
}
