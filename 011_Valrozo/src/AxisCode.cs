/// <summary>
/// Nine codes numbered 1 to 9, listed out of order; each name carries its own number.
/// </summary>
internal enum AxisCode
{
	Code6 = 6, 
	Code5 = 5, 
	Code4 = 4, 
	Code3 = 3, 
	Code2 = 2, 
	Code1 = 1, 
	Code9 = 9, 
	Code8 = 8, 
	Code7 = 7, 
}
