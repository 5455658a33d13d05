/// <summary>
/// Three anchors numbered 0–2. Begin is 0, so it, not Default (1), is the zero value.
/// </summary>
internal enum RangeAnchor
{
	[EnumValue("beg")]
	Begin,
	[EnumValue("def")]
	Default,
	[EnumValue("end")]
	End
}
