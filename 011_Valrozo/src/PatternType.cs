/// <summary>
/// Types numbered 0 to 2, with b as a second name for Type1.
/// </summary>
internal enum PatternType
{
	Type0 = 0, 
	Type1 = 1, 
	Type2 = 2, 
	b = Type1,
}
