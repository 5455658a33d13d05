/// <summary>
/// A single void Refresh with no arguments or result.
/// </summary>
internal interface IRefreshable
{
	void Refresh();
}
