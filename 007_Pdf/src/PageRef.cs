/// <summary>
/// Wraps one pv value called Page.
/// </summary>
internal struct PageRef
{
	public pv Page;
}
