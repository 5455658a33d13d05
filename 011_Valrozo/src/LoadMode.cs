/// <summary>
/// Two values, Mode0 as 0 and the default, and Mode1 as 1.
/// </summary>
internal enum LoadMode
{
	Mode0,
	Mode1
}
