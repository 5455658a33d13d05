/// <summary>
/// Values 0, 1, 2, 4 and 8 listed out of order; a, b and e alias three of them.
/// </summary>
internal enum TextAlign
{
	Align2 = 2,
	Align8 = 8,
	Align0 = 0,
	Align4 = 4,
	Align1 = 1,
	a = Align2,
	b = Align8,
	e = Align1,
}
