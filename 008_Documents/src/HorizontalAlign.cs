/// <summary>
/// Alignment values in which Center is 2 and Right is 1, unlike declaration order.
/// </summary>
internal enum HorizontalAlign
{
	[EnumValue("left")]
	Left = 0,
	[EnumValue("center")]
	Center = 2,
	[EnumValue("right")]
	Right = 1
}
