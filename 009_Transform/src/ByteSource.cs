/// <summary>
/// Which parts of a tag a tag callback is given: the mode of the token and its phase.
/// </summary>
internal struct ByteSource
{
	private HtmlToken.ScanMode mode;

	private HtmlToken.ScanPhase phase;

	public ByteSource(HtmlToken.ScanMode mode, HtmlToken.ScanPhase phase)
	{
		this.mode = mode;
		this.phase = phase;
	}

	/// <summary>
	/// The tag is complete.
	/// </summary>
	public bool g()
	{
		return this.phase == HtmlToken.ScanPhase.f;
	}

	/// <summary>
	/// The tag's name is present.
	/// </summary>
	public bool h()
	{
		return this.mode != HtmlToken.ScanMode.Idle;
	}
}
