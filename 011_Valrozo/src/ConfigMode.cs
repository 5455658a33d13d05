/// <summary>
/// Modes 0 to 3, named Compatible, Strict, Default and Extended in that order; Default is 2, not
/// the zero value.
/// </summary>
internal enum ConfigMode
{
	Mode0 = 0, 
	Mode1 = 1, 
	Mode2 = 2, 
	Mode3 = 3, 
	Compatible = Mode0,
	Strict = Mode1,
	Default = Mode2,
	Extended = Mode3,
}
