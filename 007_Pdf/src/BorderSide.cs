/// <summary>
/// Four horizontal alignments: Left 0, Center 1, Right 2, Justify 3.
/// </summary>
internal enum BorderSide
{
	Left,
	Center,
	Right,
	Justify
}
