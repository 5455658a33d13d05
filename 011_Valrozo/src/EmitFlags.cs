/// <summary>
/// Six single-bit flags from 1 to 32, with All at 63 as their union; each non-zero member also has
/// a one-letter alias.
/// </summary>
[System.Flags]
internal enum EmitFlags
{
	Flag16 = 16, 
	All = 63, 
	Flag2 = 2, 
	Flag4 = 4, 
	None = 0, 
	Flag1 = 1, 
	Flag8 = 8, 
	Flag32 = 32, 
	a = Flag16,
	b = All,
	c = Flag2,
	d = Flag4,
	f = Flag1,
	g = Flag8,
	h = Flag32,
}
