/// <summary>
/// Two states, Blank 0 and Formatting 1, each with an attribute string.
/// </summary>
internal enum CellContentState
{
	[EnumValue("blank")]
	Blank,
	[EnumValue("formatting")]
	Formatting
}
