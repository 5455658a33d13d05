/// <summary>
/// Four directions clockwise from Up 0: Right 1, Down 2, Left 3.
/// </summary>
internal enum Orientation
{
	Up,
	Right,
	Down,
	Left
}
