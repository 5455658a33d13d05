using System;
using System.Collections;

/// <summary>
/// The cells of one worksheet: the row blocks (<see cref="CellRow"/>) holding the cell records, and the
/// <see cref="CellRange2"/> objects made for single cells, keyed by <see cref="CellRange2.ToLinearIndex"/>.
/// </summary>
internal partial class CellStore : ProxyWrapper
{
	internal CellStore(OwnerContext owner, Worksheet worksheet)
		: base(owner, worksheet)
	{
	}
}
