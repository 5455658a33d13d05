/// <summary>The member of the style collection a sheet calls when it resolves a cell's format.</summary>
internal partial class ComponentCollection
{
	/// <summary>A cell refers to the cell format at <paramref name="index"/>; the collection keeps no use counts of cell formats, so nothing changes.</summary>
	internal void AddReference(int index)
	{
	}
}
