/// <summary>
/// Modes numbered 0 to 3, with b as a second name for Mode1.
/// </summary>
internal enum ReadMode
{
	Mode0 = 0, 
	Mode1 = 1, 
	Mode2 = 2, 
	Mode3 = 3, 
	b = Mode1,
}
