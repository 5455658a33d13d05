/// <summary>
/// Two codes, 1 and 2; the default zero value names neither of them.
/// </summary>
internal enum BackgroundModeCode
{
	Code2 = 2, 
	Code1 = 1, 
}
