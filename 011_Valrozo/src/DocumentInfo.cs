/// <summary>
/// A formula cell of the evaluator: the formula text as entered (Title), its parsed form
/// (Keywords), its last computed value (Author) and the calculation generation that computed it (Priority).
/// </summary>
internal class DocumentInfo
{
	private string title;
	private string keywords;
	private string author = "";

	internal int Priority;

	public string Title()
	{
		return this.title;
	}

	public void SetTitle(string value)
	{
		this.title = value;
	}

	public string Keywords()
	{
		return this.keywords;
	}

	public void SetKeywords(string value)
	{
		this.keywords = value;
	}

	public string Author()
	{
		return this.author;
	}

	public void SetAuthor(string value)
	{
		this.author = value;
	}
}
