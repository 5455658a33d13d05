internal enum BorderSide
{
	Left,
	Top,
	Right,
	Bottom
}
