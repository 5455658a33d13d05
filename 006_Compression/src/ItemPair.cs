using Valrozo.Documents.Compression;

/// <summary>
/// Source and target item of one step of a job; Item is the source, or the target without one.
/// </summary>
internal class ItemPair
{
	public CompressedItem a;
	public CompressedItem b;

	public ItemPair(CompressedItem a, CompressedItem b)
	{
		this.a = a;
		this.b = b;
	}

	public CompressedItem Item { get { return this.a != null ? this.a : this.b; } }
}
