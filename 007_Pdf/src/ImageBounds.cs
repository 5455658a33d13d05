/// <summary>
/// Pixel rectangle, row stride, bits per pixel and the raw byte data.
/// </summary>
internal struct ImageBounds
{
	public int Left;
	public int Top;
	public int Width;
	public int Height;
	public int Stride;
	public int BitsPerPixel;
	public byte[] Data;
}
