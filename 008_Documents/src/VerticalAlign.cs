/// <summary>
/// Five vertical alignments numbered 0–4, with Top as the default zero.
/// </summary>
internal enum VerticalAlign
{
	[EnumValue("top")]
	Top,
	[EnumValue("center")]
	Center,
	[EnumValue("bottom")]
	Bottom,
	[EnumValue("justify")]
	Justify,
	[EnumValue("distributed")]
	Distributed
}
