/// <summary>
/// Modes 0, 1, 3, 5, 7 and 9, where None names 0 and Default names 5.
/// </summary>
internal enum CryptoMode
{
	Mode7 = 7, 
	Mode3 = 3, 
	Mode9 = 9, 
	Mode1 = 1, 
	Mode0 = 0, 
	Mode5 = 5, 
	None = Mode0,
	Default = Mode5,
}
