/// <summary>
/// Two alignments, Center (0) and Inside (1), each tagged with a string.
/// </summary>
internal enum AlignmentCenterIn
{
	[EnumValue("ctr")]
	Center,
	[EnumValue("in")]
	Inside
}
