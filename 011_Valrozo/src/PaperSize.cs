/// <summary>
/// Four values 0 to 3; a and c alias Size0 and Size2.
/// </summary>
internal enum PaperSize
{
	Size0,
	Size1,
	Size2,
	Size3,
	a = Size0,
	c = Size2,
}
