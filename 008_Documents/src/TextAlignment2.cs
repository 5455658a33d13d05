/// <summary>
/// Five alignments numbered 0–4, with Left first and so the default.
/// </summary>
internal enum TextAlignment2
{
	[EnumValue("left")]
	Left,
	[EnumValue("center")]
	Center,
	[EnumValue("right")]
	Right,
	[EnumValue("justify")]
	Justify,
	[EnumValue("distributed")]
	Distributed
}
