/// <summary>
/// Two triggers, Always 0 and OnCall 1, tagged with matching strings.
/// </summary>
internal enum RecalcTrigger
{
	[EnumValue("Always")]
	Always = 0,
	[EnumValue("OnCall")]
	OnCall = 1
}
