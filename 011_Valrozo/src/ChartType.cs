/// <summary>
/// Values 0 to 5 by position.
/// </summary>
internal enum ChartType
{
	Type0,
	Type1,
	Type2,
	Type3,
	Type4,
	Type5,
	a = Type0,
	b = Type1,
	c = Type2,
	d = Type3,
	e = Type4,
	f = Type5,
}
