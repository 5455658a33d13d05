/// <summary>
/// Keeps no state; the constructor accepts an owner and ignores it.
/// </summary>
internal class DocumentHolder
{
	public DocumentHolder(IResourceTree owner)
	{
	}
}
