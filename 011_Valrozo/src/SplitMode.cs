/// <summary>
/// Explicit values 0, 1, 2 and 6 to 10, out of order; 3 to 5 are unnamed.
/// </summary>
internal enum SplitMode
{
	Mode8 = 8,
	Mode10 = 10,
	Mode6 = 6,
	Mode2 = 2,
	Mode1 = 1,
	Mode9 = 9,
	Mode7 = 7,
	Mode0 = 0,
	d = Mode2,
	e = Mode1,
}
