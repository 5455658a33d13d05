/// <summary>
/// Three consecutive values, 0 to 2, with Value0 as the default.
/// </summary>
internal enum Level3
{
	Value0,
	Value1,
	Value2
}
