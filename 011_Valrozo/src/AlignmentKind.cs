/// <summary>
/// Nine named values numbered consecutively, from Amber at 0 to Aqua at 8.
/// </summary>
internal enum AlignmentKind
{
	Amber = 0, 
	Brown = 1, 
	Black2 = 2, 
	Crimson = 3, 
	Cyan = 4, 
	Coral = 5, 
	Blue = 6, 
	Azure = 7, 
	Aqua = 8, 
}
