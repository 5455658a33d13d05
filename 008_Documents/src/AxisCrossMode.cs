/// <summary>
/// Three modes, AutoZero 0, Max 1 and Min 2, each with an attribute string.
/// </summary>
internal enum AxisCrossMode
{
	[EnumValue("autoZero")]
	AutoZero,
	[EnumValue("max")]
	Max,
	[EnumValue("min")]
	Min
}
