/// <summary>
/// Contiguous values 0 to 2.
/// </summary>
internal enum Associativity
{
	Mode0 = 0, 
	Mode1 = 1, 
	Mode2 = 2, 
	b = Mode1,
	// Names the operators give to the modes.
	None = Mode0,
	Left = Mode1,
	Right = Mode2,
}
