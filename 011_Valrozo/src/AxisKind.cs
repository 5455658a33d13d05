/// <summary>
/// Ten kinds numbered 0 to 9; each name ends in its value, and Kind0 is the default.
/// </summary>
internal enum AxisKind
{
	Kind0 = 0, 
	Kind1 = 1, 
	Kind2 = 2, 
	Kind3 = 3, 
	Kind4 = 4, 
	Kind5 = 5, 
	Kind6 = 6, 
	Kind7 = 7, 
	Kind8 = 8, 
	Kind9 = 9, 
}
