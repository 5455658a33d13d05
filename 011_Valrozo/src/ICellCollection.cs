/// <summary>
/// Indexed collection of Container items; Add takes a name, a range and a cursor item and returns a
/// Container, and Item is the default member.
/// </summary>
[System.Reflection.DefaultMember("Item")]
internal interface ICellCollection
{
	Container Add(string name, CellRange range, CursorItem item);
	int Count { get; }
	Container Item(int index);
}
