internal sealed class ArchiveItemWrapper : ItemScope
{
    public ArchiveItemWrapper(ArchiveNode CN_0)
        : base(CN_0)
    {
    }

    /// <summary>Gets the target as an archive node.</summary>
    public ArchiveNode Entry
    {
        get
        {
            // Null when the target is not an ArchiveNode.
            return this.Target() as ArchiveNode;
        }
    }
}
