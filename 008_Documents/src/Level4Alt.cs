/// <summary>
/// Values 1–4. Zero, the enum default, names no member here.
/// </summary>
internal enum Level4Alt
{
	Value1 = 1,
	Value2,
	Value3,
	Value4
}
