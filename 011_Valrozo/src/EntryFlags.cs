/// <summary>
/// Flags enum with single bits 1 to 32. It has no zero member, so an empty combination has no name.
/// </summary>
[System.Flags]
internal enum EntryFlags
{
	Flag8 = 8, 
	Flag2 = 2, 
	Flag4 = 4, 
	Flag32 = 32, 
	Flag16 = 16, 
	Flag1 = 1, 
	a = Flag8,
	b = Flag2,
	c = Flag4,
	d = Flag32,
	e = Flag16,
	f = Flag1,
}
