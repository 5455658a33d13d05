/// <summary>
/// Nine values numbered 1 to 9; the default zero value names none of them.
/// </summary>
internal enum Stamp
{
	Value8 = 8, 
	Value7 = 7, 
	Value1 = 1, 
	Value4 = 4, 
	Value5 = 5, 
	Value6 = 6, 
	Value3 = 3, 
	Value2 = 2, 
	Value9 = 9, 
}
