internal enum Alignment2
{
	Left,
	Center,
	Right,
	Justify
}
