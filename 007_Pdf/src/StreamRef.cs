/// <summary>
/// Wraps one uz value called Name.
/// </summary>
internal struct StreamRef
{
	public uz Name;
}
