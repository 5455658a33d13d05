/// <summary>
/// The attributes of a sheet's protection element in the XML part, as three parallel tables: the
/// attribute names (<see cref="w"/>), the option each one sets (<see cref="x"/>) and its value when
/// the attribute is absent (<see cref="v"/>, the part's defaults).
/// </summary>
internal static class FieldTable
{
	internal static readonly string[] w = new string[]
	{
		Module.Decode("", 0), Module.Decode("", 1), Module.Decode("", 2), Module.Decode("", 3), Module.Decode("", 4),
		Module.Decode("", 5), Module.Decode("", 6), Module.Decode("", 7), Module.Decode("", 8), Module.Decode("", 9),
		Module.Decode("", 10), Module.Decode("", 11), Module.Decode("", 12), Module.Decode("", 13), Module.Decode("", 14),
	};

	internal static readonly ShapeFlags[] x = new ShapeFlags[]
	{
		ShapeFlags.Objects, ShapeFlags.Scenarios, ShapeFlags.FormatCells, ShapeFlags.FormatColumns, ShapeFlags.FormatRows,
		ShapeFlags.InsertColumns, ShapeFlags.InsertRows, ShapeFlags.InsertHyperlinks, ShapeFlags.DeleteColumns, ShapeFlags.DeleteRows,
		ShapeFlags.SelectLockedCells, ShapeFlags.Sort, ShapeFlags.AutoFilter, ShapeFlags.PivotTables, ShapeFlags.SelectUnlockedCells,
	};

	internal static readonly bool[] v = new bool[]
	{
		false, false, true, true, true,
		true, true, true, true, true,
		false, true, true, true, false,
	};
}
