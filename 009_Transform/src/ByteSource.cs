/// <summary>
/// Which parts of a tag a tag callback is given: the mode of the token and its phase.
/// </summary>
internal struct ByteSource
{
	private Document.ScanMode mode;

	private Document.ScanPhase phase;

	public ByteSource(Document.ScanMode mode, Document.ScanPhase phase)
	{
		this.mode = mode;
		this.phase = phase;
	}

	/// <summary>
	/// The tag is complete.
	/// </summary>
	public bool g()
	{
		return this.phase == Document.ScanPhase.f;
	}

	/// <summary>
	/// The tag's name is present.
	/// </summary>
	public bool h()
	{
		return this.mode != Document.ScanMode.Idle;
	}
}
