using Valrozo.Documents.Spreadsheets;

/// <summary>
/// The row keeps its hyperlink by reference, so changes made through either holder show up in both.
/// </summary>
internal class DataRow
{
	private string key;

	/// <summary>
	/// Ordinal is unsigned and nullable; null means the row has no position assigned.
	/// </summary>
	private uint? ordinal;

	private bool? isVisible;

	private bool? isLocked;

	private string label;

	private string description;

	private HyperlinkInfo hyperlink;

	public string Key()
	{
		return this.key;
	}

	public void Key(string A_0)
	{
		this.key = A_0;
	}

	public uint? Ordinal()
	{
		return this.ordinal;
	}

	public void Ordinal(uint? A_0)
	{
		this.ordinal = A_0;
	}

	/// <summary>
	/// Visibility and locking are nullable, so callers must treat null as unset and not as false.
	/// </summary>
	public bool? IsVisible()
	{
		return this.isVisible;
	}

	public void IsVisible(bool? A_0)
	{
		this.isVisible = A_0;
	}

	public bool? IsLocked()
	{
		return this.isLocked;
	}

	public void IsLocked(bool? A_0)
	{
		this.isLocked = A_0;
	}

	public string Label()
	{
		return this.label;
	}

	public void Label(string A_0)
	{
		this.label = A_0;
	}

	public string Description()
	{
		return this.description;
	}

	public void Description(string A_0)
	{
		this.description = A_0;
	}

	public HyperlinkInfo Hyperlink()
	{
		return this.hyperlink;
	}

	public void Hyperlink(HyperlinkInfo A_0)
	{
		this.hyperlink = A_0;
	}
}
