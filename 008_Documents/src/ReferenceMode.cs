/// <summary>
/// Two modes, Exact 0 and Relative 1, with short attribute strings.
/// </summary>
internal enum ReferenceMode
{
	[EnumValue("exact")]
	Exact,
	[EnumValue("rel")]
	Relative
}
