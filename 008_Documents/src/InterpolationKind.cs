/// <summary>
/// Two kinds, Linear 0 and Path 1, each tagged with a string.
/// </summary>
internal enum InterpolationKind
{
	[EnumValue("linear")]
	Linear,
	[EnumValue("path")]
	Path
}
