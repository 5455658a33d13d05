/// <summary>
/// Wraps one uz value called Name.
/// </summary>
internal struct XObjectRef
{
	public uz Name;
}
