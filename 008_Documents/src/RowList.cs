using System.Collections.Generic;

/// <summary>
/// The handles of a VML shape (v:handles), kept in document order.
/// </summary>
internal class RowList : List<RowValues>
{
}
