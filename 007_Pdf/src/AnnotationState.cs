/// <summary>
/// Groups a page, an index, an X,Y position and an image state.
/// </summary>
internal struct AnnotationState
{
	public pv Page;
	public int Index;
	public float X;
	public float Y;
	public ImageState Image;
}
