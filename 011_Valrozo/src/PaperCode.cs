/// <summary>
/// Nine codes numbered 1 to 9, listed out of order and each named by its number.
/// </summary>
internal enum PaperCode
{
	Code6 = 6, 
	Code9 = 9, 
	Code3 = 3, 
	Code4 = 4, 
	Code2 = 2, 
	Code7 = 7, 
	Code1 = 1, 
	Code8 = 8, 
	Code5 = 5, 
}
