/// <summary>
/// Four values numbered 0 to 3 in declaration order.
/// </summary>
internal enum Level4Gr
{
	Value0,
	Value1,
	Value2,
	Value3
}
