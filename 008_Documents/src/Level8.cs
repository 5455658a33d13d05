/// <summary>
/// Eight values numbered 0–7, where c, e, f and g alias 2, 4, 5 and 6.
/// </summary>
internal enum Level8
{
	Value0,
	Value1,
	Value2,
	Value3,
	Value4,
	Value5,
	Value6,
	Value7,
	c = Value2,
	e = Value4,
	f = Value5,
	g = Value6
}
