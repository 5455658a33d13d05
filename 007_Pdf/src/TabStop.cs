/// <summary>
/// Left 0, Center 4, Right 6; other values have no name.
/// </summary>
internal enum TabStop
{
	Left = 0,
	Center = 4,
	Right = 6
}
