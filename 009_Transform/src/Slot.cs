/// <summary>
/// Which parts of an attribute a tag callback is given: where the attribute stands in the tag, and
/// which of its pieces (name, value) are present.
/// </summary>
internal struct Slot
{
	private Document.EntryFlags major;

	private Document.EntryKind minor;

	public Slot(Document.EntryFlags major, Document.EntryKind minor)
	{
		this.major = major;
		this.minor = minor;
	}

	public bool IsComplete()
	{
		return (this.major & Document.EntryFlags.b) == Document.EntryFlags.b;
	}
}
