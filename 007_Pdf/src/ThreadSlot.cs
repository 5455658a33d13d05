/// <summary>
/// Same fields as ThreadHandle: an integer id and a native-sized handle.
/// </summary>
internal struct ThreadSlot
{
	public int Id;
	public nint Handle;
}
