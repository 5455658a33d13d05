using System;
using System.Collections;

/// <summary>Members of <see cref="CellRange2"/> the sheet calls under names no piece holds.</summary>
internal partial class CellRange2
{
	internal void SetDate(DateTime value) { this.SetDateTimeValue(value); }

	internal void SetTime(TimeSpan value) { this.SetTimeSpan(value); }

	/// <summary>The array formulas and tables whose area meets the range (as keys).</summary>
	internal Hashtable GetMergeMap() { return this.e8(); }

	/// <summary>The sheet reuses the range for the same area: its cached cells are read again.</summary>
	internal void Reactivate() { this.ClearCache(); }
}

internal partial class CellRange2
{
	/// <summary>The merged area the range lies in, or null.</summary>
	private RectangleTable.RectangleEntry a() { return this.GetMergedArea(); }
}

internal partial class CellRange2
{
	/// <summary>The range an address or a name gives on the range's sheet.</summary>
	internal CellRange GetRange(string address) { return this.ResolveRange(address, false); }
}

internal partial class CellRange2
{
	object IWorkbookReader.j() { return this.RowStore(); }

	Worksheet IWorkbookReader.ed() { return this.GetWorksheet(); }
}

internal partial class CellRange2
{
	/// <summary>Stores a number in the cell (<see cref="FillValue"/> of a single cell).</summary>
	internal void a(double value) { this.SetNumberValue(value); }
}
