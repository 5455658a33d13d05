/// <summary>
/// Values from 0 to 15 that skip 1, 3, 8 and 11. c, g and j alias 4, 9 and 13.
/// </summary>
internal enum Level12
{
	Value0,
	Value2 = 2,
	Value4 = 4,
	Value5,
	Value6,
	Value7,
	Value9 = 9,
	Value10,
	Value12 = 12,
	Value13,
	Value14,
	Value15,
	c = Value4,
	g = Value9,
	j = Value13
}
