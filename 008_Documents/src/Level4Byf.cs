/// <summary>
/// Four consecutive values, Value0 through Value3, numbered 0 to 3.
/// </summary>
internal enum Level4Byf
{
	Value0,
	Value1,
	Value2,
	Value3
}
