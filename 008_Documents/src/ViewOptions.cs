/// <summary>
/// Holds two optional display flags behind getter and same-named setter overloads; null means never
/// set.
/// </summary>
internal class ViewOptions
{
	private bool? showGridLines;

	private bool? showHeadings;

	public bool? ShowGridLines()
	{
		return this.showGridLines;
	}

	public void ShowGridLines(bool? A_0)
	{
		this.showGridLines = A_0;
	}

	public bool? ShowHeadings()
	{
		return this.showHeadings;
	}

	public void ShowHeadings(bool? A_0)
	{
		this.showHeadings = A_0;
	}
}
