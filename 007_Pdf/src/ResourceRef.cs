/// <summary>
/// Wraps one uz value called Name.
/// </summary>
internal struct ResourceRef
{
	public uz Name;
}
