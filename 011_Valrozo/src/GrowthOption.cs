/// <summary>
/// Two options, 1 and 2; the default zero value names neither of them.
/// </summary>
internal enum GrowthOption
{
	Option1 = 1, 
	Option2 = 2, 
}
