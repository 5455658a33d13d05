using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The base of the sheet record streams.
/// </summary>
internal abstract class SheetStreamBase
{
}

/// <summary>
/// A sheet record stream that hands out its records in order (the column table, PageRegistry).
/// </summary>
internal abstract class ItemBase : SheetStreamBase, IEnumerable<BiffRecord>
{
	public abstract IEnumerator<BiffRecord> GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
}
}
