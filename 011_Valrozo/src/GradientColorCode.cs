/// <summary>
/// Codes 0 to 2, each also named by a one-letter alias a to c.
/// </summary>
internal enum GradientColorCode
{
	Code0 = 0, 
	Code1 = 1, 
	Code2 = 2, 
	a = Code0,
	b = Code1,
	c = Code2,
}
