/// <summary>
/// Color index numbers 0–16 plus 256. End is an alias of Index0, value zero.
/// </summary>
internal enum ColorIndex2
{
	Index0 = 0,
	Index1 = 1,
	Index2 = 2,
	Index3 = 3,
	Index4 = 4,
	Index5 = 5,
	Index6 = 6,
	Index7 = 7,
	Index8 = 8,
	Index9 = 9,
	Index10 = 10,
	Index11 = 11,
	Index12 = 12,
	Index13 = 13,
	Index14 = 14,
	Index15 = 15,
	Index16 = 16,
	Index256 = 256,
	End = Index0
}
