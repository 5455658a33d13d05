/// <summary>
/// Four corners numbered 0–3. BottomRight is declared first, so it is the default.
/// </summary>
internal enum CornerPosition2
{
	[EnumValue("bottomRight")]
	BottomRight,
	[EnumValue("topRight")]
	TopRight,
	[EnumValue("bottomLeft")]
	BottomLeft,
	[EnumValue("topLeft")]
	TopLeft
}
