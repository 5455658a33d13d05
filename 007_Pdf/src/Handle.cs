/// <summary>
/// Wraps one integer value as a distinct struct type.
/// </summary>
internal struct Handle
{
	public int Value;
}
