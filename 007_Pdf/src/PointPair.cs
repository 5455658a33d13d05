/// <summary>
/// Two signed 32-bit coordinates, X and Y.
/// </summary>
internal struct PointPair
{
	public int X;
	public int Y;
}
