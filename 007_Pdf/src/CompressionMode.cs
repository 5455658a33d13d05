/// <summary>
/// Four directions: horizontal, vertical and the two diagonals, valued 0 to 3.
/// </summary>
internal enum CompressionMode
{
	Horizontal,
	Vertical,
	ForwardDiagonal,
	BackwardDiagonal
}
