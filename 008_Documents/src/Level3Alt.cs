internal enum Level3Alt
{
	Value0,
	Value1,
	Value2
}
