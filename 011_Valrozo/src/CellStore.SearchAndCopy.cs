using System.Collections;
using System.Collections.Generic;

/// <summary>Members of <see cref="CellStore"/> under the names the sheet calls them by: searches and the copy of another sheet's cells.</summary>
internal partial class CellStore
{
	/// <summary>The cells whose formulas use one of the names (index to name).</summary>
	internal ArrayList b(IDictionary names)
	{
		return this.rows.CollectEntries(names);
	}

	internal ArrayList a(CellRange range, byte flags, bool exact, bool firstOnly)
	{
		return this.rows.CollectRange(range, flags, exact, firstOnly, this.worksheet.GetWorkbook());
	}

	internal ArrayList a(CellRange range, double value, EntryFlags options, bool firstOnly)
	{
		return this.rows.CollectNumericRange(range, value, options, firstOnly, this.worksheet.GetWorkbook());
	}

	internal ArrayList a(CellRange range, string text, EntryFlags options, bool firstOnly)
	{
		return this.rows.CollectNamedRange(range, text, options, firstOnly, this.worksheet.GetWorkbook());
	}

	/// <summary>
	/// Takes the cells of another sheet: cell formats through <paramref name="formatMap"/>, sheet references
	/// through <paramref name="sheetMap"/>, names through <paramref name="nameMap"/> and strings through <paramref name="itemMap"/>.
	/// </summary>
	internal void a(CellStore source, Hashtable sheetMap, Hashtable indexMap, Dictionary<int, int> formatMap, Hashtable itemMap, IDictionary nameMap)
	{
		this.ResetIndex();
		this.rows.CopyFrom(source.rows, source.worksheet.GetWorkbook().GetSharedStrings(), this.worksheet.GetWorkbook().GetSharedStrings(), formatMap, sheetMap, nameMap, itemMap);
	}
}
