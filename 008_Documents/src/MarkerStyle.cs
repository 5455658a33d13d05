/// <summary>
/// Marker styles. Standard is declared last but is value 0, so it is the default.
/// </summary>
internal enum MarkerStyle
{
	[EnumValue("filled")]
	Filled = 2,
	[EnumValue("marker")]
	Marker = 1,
	[EnumValue("standard")]
	Standard = 0
}
