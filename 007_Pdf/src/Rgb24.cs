/// <summary>
/// Red, green and blue as one byte each, 0 to 255.
/// </summary>
internal struct Rgb24
{
	public byte Red;
	public byte Green;
	public byte Blue;
}
