/// <summary>
/// Codes 2 to 16, 19 and 21 to 24; 0, 1, 17, 18 and 20 are unnamed.
/// </summary>
internal enum ErrorCode
{
	Code2 = 2,
	Code3,
	Code4,
	Code5,
	Code6,
	Code7,
	Code8,
	Code9,
	Code10,
	Code11,
	Code12,
	Code13,
	Code14,
	Code15,
	Code16,
	Code19 = 19,
	Code21 = 21,
	Code22,
	Code23,
	Code24
}
