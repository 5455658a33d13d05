internal enum Level3Ei
{
	Value0,
	Value1,
	Value2
}
