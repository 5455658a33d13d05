using System.Collections.Generic;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// A list of items kept in the order they were added.
/// </summary>
internal class ItemList<T> : List<T>
{
	public T a(int index)
	{
		return this[index];
	}
}
}
