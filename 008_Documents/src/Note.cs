/// <summary>
/// Wraps a single text string behind a getter and setter overload.
/// </summary>
internal class Note
{
	private string text;

	public string Text()
	{
		return this.text;
	}

	public void Text(string A_0)
	{
		this.text = A_0;
	}
}
