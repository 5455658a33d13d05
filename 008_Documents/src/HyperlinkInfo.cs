using Valrozo.Documents.Spreadsheets;

/// <summary>
/// The setters do no checking, so the address and the external flag can disagree.
/// </summary>
internal class HyperlinkInfo
{
	private string address;

	private bool? isExternal;

	/// <summary>
	/// Column is unsigned and may be null when no column applies.
	/// </summary>
	private uint? column;

	private bool? visited;

	private string tooltip;

	public string Address()
	{
		return this.address;
	}

	public void Address(string A_0)
	{
		this.address = A_0;
	}

	public bool? IsExternal()
	{
		return this.isExternal;
	}

	public void IsExternal(bool? A_0)
	{
		this.isExternal = A_0;
	}

	public uint? Column()
	{
		return this.column;
	}

	public void Column(uint? A_0)
	{
		this.column = A_0;
	}

	public bool? Visited()
	{
		return this.visited;
	}

	public void Visited(bool? A_0)
	{
		this.visited = A_0;
	}

	public string Tooltip()
	{
		return this.tooltip;
	}

	public void Tooltip(string A_0)
	{
		this.tooltip = A_0;
	}
}
