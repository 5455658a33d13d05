/// <summary>
/// Six line end styles numbered 0–5, with None first and so the default.
/// </summary>
internal enum LineEndStyle
{
	[EnumValue("none")]
	None,
	[EnumValue("triangle")]
	Triangle,
	[EnumValue("stealth")]
	Stealth,
	[EnumValue("diamond")]
	Diamond,
	[EnumValue("oval")]
	Oval,
	[EnumValue("arrow")]
	Arrow
}
