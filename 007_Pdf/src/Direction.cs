/// <summary>
/// Two directions: Forward is 0, the default, and Backward 1.
/// </summary>
internal enum Direction
{
	Forward,
	Backward
}
