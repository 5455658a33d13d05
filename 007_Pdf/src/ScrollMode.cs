/// <summary>
/// None is 0, then Lzw 1, Flate 2 and RunLength 3.
/// </summary>
internal enum ScrollMode
{
	None,
	Lzw,
	Flate,
	RunLength
}
