/// <summary>
/// Three display modes. None is declared last but holds 0, the default.
/// </summary>
internal enum CommentsDisplay
{
	[EnumValue("commIndicator")]
	Indicator = 1,
	[EnumValue("commIndAndComment")]
	IndicatorAndComment = 2,
	[EnumValue("commNone")]
	None = 0
}
