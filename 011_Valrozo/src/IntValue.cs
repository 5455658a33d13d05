/// <summary>
/// Two values, 1 and 2; the default zero value names neither of them.
/// </summary>
internal enum IntValue
{
	Value1 = 1, 
	Value2 = 2, 
}
