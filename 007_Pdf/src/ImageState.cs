/// <summary>
/// Named image with width, height, bits per component, page and index.
/// </summary>
internal struct ImageState
{
	public uz Name;
	public int Width;
	public int Height;
	public int BitsPerComponent;
	public pv Page;
	public int Index;
}
