/// <summary>
/// Pairs a pv page with a pn node.
/// </summary>
internal struct PageEntry
{
	public pv Page;
	public pn Node;
}
