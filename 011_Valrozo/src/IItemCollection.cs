using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// DefaultMember makes Item the default indexer for reflection and for languages that use default
/// members.
/// </summary>
[DefaultMember("Item")]
internal interface IItemCollection : CellRange
{
	void Add(CellRange item);

	void Remove(CellRange item);

	/// <summary>Add, under the name the range builders call.</summary>
	void b(CellRange item);

	[SpecialName]
	CellRange Item(int index);
}
