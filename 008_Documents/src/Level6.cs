/// <summary>
/// Six consecutive values, Value0 through Value5, numbered 0 to 5.
/// </summary>
internal enum Level6
{
	Value0,
	Value1,
	Value2,
	Value3,
	Value4,
	Value5
}
