/// <summary>
/// Wraps a single integer value as a distinct struct type.
/// </summary>
internal struct ObjectHandle
{
	public int Value;
}
