/// <summary>The picture of a fill by its picture id (1-based), as the fills call it.</summary>
internal partial class ImageEncoder
{
	internal PictureRecord a(int id)
	{
		return this.GetImage(id);
	}
}
