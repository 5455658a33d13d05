/// <summary>
/// Horizontal is 0 and the default, though Vertical, value 1, is declared first.
/// </summary>
internal enum Orientation3
{
	[EnumValue("vert")]
	Vertical = 1,
	[EnumValue("horz")]
	Horizontal = 0
}
