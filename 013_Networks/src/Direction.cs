/// <summary>
/// Five values 0 to 4 declared out of order; Up is default.
/// </summary>
internal enum Direction
{
	Right = 4,
	Left = 3,
	Up = 0,
	Down = 1,
	Center = 2
}
