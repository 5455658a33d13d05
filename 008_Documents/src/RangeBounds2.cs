using Valrozo.Documents.Spreadsheets;

/// <summary>
/// Start and end markers are readable only inside the assembly, while the flags and level are
/// public.
/// </summary>
internal class RangeBounds2
{
	private bool? visible;

	private bool? expanded;

	/// <summary>
	/// Level is unsigned and nullable, so null means no level was given.
	/// </summary>
	private uint? level;

	private Marker start;

	private Marker end;

	public bool? Visible()
	{
		return this.visible;
	}

	public void Visible(bool? A_0)
	{
		this.visible = A_0;
	}

	public bool? Expanded()
	{
		return this.expanded;
	}

	public void Expanded(bool? A_0)
	{
		this.expanded = A_0;
	}

	public uint? Level()
	{
		return this.level;
	}

	public void Level(uint? A_0)
	{
		this.level = A_0;
	}

	internal Marker Start()
	{
		return this.start;
	}

	internal void Start(Marker A_0)
	{
		this.start = A_0;
	}

	internal Marker End()
	{
		return this.end;
	}

	internal void End(Marker A_0)
	{
		this.end = A_0;
	}
}
