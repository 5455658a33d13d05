/// <summary>
/// Three signed 32-bit coordinates, X, Y and Z.
/// </summary>
internal struct Point3
{
	public int X;
	public int Y;
	public int Z;
}
