/// <summary>
/// Clockwise is 0 and CounterClockwise is 1, with strings cw and ccw.
/// </summary>
internal enum RotationDirection
{
	[EnumValue("cw")]
	Clockwise = 0,
	[EnumValue("ccw")]
	CounterClockwise = 1
}
