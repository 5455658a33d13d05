/// <summary>
/// Values 1 to 5. The default 0 is unnamed.
/// </summary>
internal enum ErrorBarTypeCode
{
	Code4 = 4, 
	Code2 = 2, 
	Code1 = 1, 
	Code3 = 3, 
	Code5 = 5, 
}
