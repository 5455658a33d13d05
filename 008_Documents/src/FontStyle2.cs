/// <summary>
/// Holds four optional text-style flags, each read by a parameterless overload and written by a
/// same-named overload taking bool?; unset flags stay null rather than defaulting to false.
/// </summary>
internal class FontStyle2
{
	private bool? bold;

	private bool? italic;

	private bool? underline;

	private bool? strikethrough;

	public bool? Bold()
	{
		return this.bold;
	}

	public void Bold(bool? A_0)
	{
		this.bold = A_0;
	}

	public bool? Italic()
	{
		return this.italic;
	}

	public void Italic(bool? A_0)
	{
		this.italic = A_0;
	}

	public bool? Underline()
	{
		return this.underline;
	}

	public void Underline(bool? A_0)
	{
		this.underline = A_0;
	}

	public bool? Strikethrough()
	{
		return this.strikethrough;
	}

	public void Strikethrough(bool? A_0)
	{
		this.strikethrough = A_0;
	}
}
