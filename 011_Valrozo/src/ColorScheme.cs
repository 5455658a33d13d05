/// <summary>
/// Four values numbered by position, 0 to 3, with Scheme0 the default.
/// </summary>
internal enum ColorScheme
{
	Scheme0,
	Scheme1,
	Scheme2,
	Scheme3
}
