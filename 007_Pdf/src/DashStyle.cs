/// <summary>
/// Line styles numbered from Solid 1; None is the highest, 8.
/// </summary>
internal enum DashStyle
{
	None = 8,
	DashDotDot = 5,
	Dot = 3,
	LongDash = 7,
	DashDot = 4,
	Dash = 2,
	Solid = 1,
	Custom = 6
}
