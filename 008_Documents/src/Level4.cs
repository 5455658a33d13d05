/// <summary>
/// Four consecutive values numbered 0 through 3, with Value0 as the default.
/// </summary>
internal enum Level4
{
	Value0,
	Value1,
	Value2,
	Value3
}
