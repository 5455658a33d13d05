/// <summary>
/// Flips are 1 and 2; clockwise and counterclockwise turns are 3 and 4.
/// </summary>
internal enum RotationKind
{
	Clockwise = 3,
	CounterClockwise = 4,
	FlipHorizontal = 1,
	FlipVertical = 2
}
