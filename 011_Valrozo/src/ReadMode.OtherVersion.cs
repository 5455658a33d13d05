/// <summary>
/// Three values 0 to 2 by position, Mode0 being the default.
/// </summary>
internal enum ReadMode
{
	Mode0,
	Mode1,
	Mode2
}
