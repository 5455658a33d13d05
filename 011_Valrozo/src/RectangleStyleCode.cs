/// <summary>
/// Two codes, 0 and 4, with Code0 as the default value.
/// </summary>
internal enum RectangleStyleCode
{
	Code0 = 0, 
	Code4 = 4, 
}
