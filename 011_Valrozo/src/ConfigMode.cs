/// <summary>
/// Contiguous values 0 to 3.
/// </summary>
internal enum ConfigMode
{
	Mode0 = 0, 
	Mode1 = 1, 
	Mode2 = 2, 
	Mode3 = 3, 
}
