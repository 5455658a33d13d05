/// <summary>
/// The frame of a text that <see cref="RecordListWriter"/> writes: a frame under that text as its parent.
/// </summary>
internal class CollectionIterator : ChartFrameCore
{
	internal CollectionIterator(OwnerContext owner, RecordListWriter parent) : base(owner, parent)
	{
	}
}
