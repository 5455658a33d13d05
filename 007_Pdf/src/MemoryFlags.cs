/// <summary>
/// None is 0; Moveable is 65536, bit 16 alone.
/// </summary>
internal enum MemoryFlags
{
	None,
	Moveable = 65536
}
