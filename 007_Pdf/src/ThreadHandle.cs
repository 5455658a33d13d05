/// <summary>
/// An integer id and a native-sized handle; ThreadSlot has the same fields.
/// </summary>
internal struct ThreadHandle
{
	public int Id;
	public nint Handle;
}
