/// <summary>
/// Which parts of an attribute a tag callback is given: where the attribute stands in the tag, and
/// which of its pieces (name, value) are present.
/// </summary>
internal struct Slot
{
	private HtmlToken.EntryFlags major;

	private HtmlToken.EntryKind minor;

	public Slot(HtmlToken.EntryFlags major, HtmlToken.EntryKind minor)
	{
		this.major = major;
		this.minor = minor;
	}

	public bool IsComplete()
	{
		return (this.major & HtmlToken.EntryFlags.b) == HtmlToken.EntryFlags.b;
	}
}
