/// <summary>
/// Three orientations numbered 0–2, with Default first and so zero.
/// </summary>
internal enum PageOrientation2
{
	[EnumValue("default")]
	Default,
	[EnumValue("portrait")]
	Portrait,
	[EnumValue("landscape")]
	Landscape
}
