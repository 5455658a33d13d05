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
	/// <summary>The SERAUXERRBAR sertm values the error-bar model names: 2 fixed value, 4 custom ranges.</summary>
	Fixed = Code2,
	Custom = Code4,
}
