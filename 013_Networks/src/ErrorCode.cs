/// <summary>
/// Short-backed values 0 to 12 listed out of order; Code0 is default.
/// </summary>
internal enum ErrorCode : short
{
	Code11 = 11,
	Code10 = 10,
	Code12 = 12,
	Code3 = 3,
	Code1 = 1,
	Code2 = 2,
	Code9 = 9,
	Code8 = 8,
	Code7 = 7,
	Code6 = 6,
	Code5 = 5,
	Code0 = 0,
	Code4 = 4
}
