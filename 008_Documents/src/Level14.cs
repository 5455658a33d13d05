/// <summary>
/// Fourteen consecutive values, Value0 through Value13, numbered 0 to 13.
/// </summary>
internal enum Level14
{
	Value0,
	Value1,
	Value2,
	Value3,
	Value4,
	Value5,
	Value6,
	Value7,
	Value8,
	Value9,
	Value10,
	Value11,
	Value12,
	Value13
}
