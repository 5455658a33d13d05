/// <summary>
/// Sides valued from Left 1 to Right 3; zero has no name.
/// </summary>
internal enum AnchorSide
{
	Right = 3,
	Center = 2,
	Left = 1
}
