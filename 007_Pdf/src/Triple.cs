/// <summary>
/// Three signed 16-bit values, X, Y and Z.
/// </summary>
internal struct Triple
{
	public short X;
	public short Y;
	public short Z;
}
