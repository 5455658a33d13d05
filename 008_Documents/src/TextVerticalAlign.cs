/// <summary>
/// Four vertical positions numbered 0–3, with Top first and the default.
/// </summary>
internal enum TextVerticalAlign
{
	[EnumValue("top")]
	Top,
	[EnumValue("center")]
	Center,
	[EnumValue("bottom")]
	Bottom,
	[EnumValue("user")]
	User
}
