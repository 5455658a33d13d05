/// <summary>
/// Values 0–2, where First and Second alias Value1 and Value2.
/// </summary>
internal enum Level3Alt
{
	Value0,
	Value1,
	Value2,
	First = Value1,
	Second = Value2
}
