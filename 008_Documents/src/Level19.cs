/// <summary>
/// Nineteen values numbered 0–18, where k is an alias sharing Value10's number.
/// </summary>
internal enum Level19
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
	Value13,
	Value14,
	Value15,
	Value16,
	Value17,
	Value18,
	k = Value10
}
