/// <summary>
/// Two sides, FromTop 0 and FromBottom 1, tagged fromT and fromB.
/// </summary>
internal enum ChartBarSide
{
	[EnumValue("fromT")]
	FromTop,
	[EnumValue("fromB")]
	FromBottom
}
