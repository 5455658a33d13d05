/// <summary>
/// Strike types: NoStrike 0, which is the default, SingleStrike 1 and DoubleStrike 2.
/// </summary>
internal enum StrikeType
{
	[EnumValue("dblStrike")]
	DoubleStrike = 2,
	[EnumValue("noStrike")]
	NoStrike = 0,
	[EnumValue("sngStrike")]
	SingleStrike = 1
}
