/// <summary>
/// Values 0–2, each also reachable through the alias a, b or c.
/// </summary>
internal enum Level3Ei
{
	Value0,
	Value1,
	Value2,
	a = Value0,
	b = Value1,
	c = Value2
}
