/// <summary>
/// Five consecutive values, Value0 through Value4, numbered 0 to 4.
/// </summary>
internal enum Level52
{
	Value0,
	Value1,
	Value2,
	Value3,
	Value4
}
