/// <summary>
/// Holds a font, its name and its size; only code in the same assembly can set them, through a
/// property or directly on the field.
/// </summary>
internal class FontInfo
{
	public DrawDirection Font
	{
		get
		{
			return this.font;
		}
		internal set
		{
			this.font = value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		internal set
		{
			this.name = value;
		}
	}

	public float Size
	{
		get
		{
			return this.size;
		}
		internal set
		{
			this.size = value;
		}
	}

	internal DrawDirection font;

	internal string name;

	internal float size;
}
