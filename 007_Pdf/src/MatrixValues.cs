/// <summary>
/// Float scales, short offsets, then flags, count, start, end and reserved.
/// </summary>
internal struct MatrixValues
{
	public float ScaleX;
	public float ScaleY;
	public short OffsetX;
	public short OffsetY;
	public uint Flags;
	public uint Count;
	public uint Start;
	public uint End;
	public uint Reserved;
}
