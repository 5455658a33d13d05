/// <summary>
/// A contour count and a bounding box, all signed 16-bit.
/// </summary>
internal struct ShortQuad
{
	public short ContourCount;
	public short XMin;
	public short YMin;
	public short XMax;
	public short YMax;
}
