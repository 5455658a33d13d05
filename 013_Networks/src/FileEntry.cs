using System.Text;

/// <summary>
/// The values of one archive entry that ArchiveHeader reads and writes.
/// </summary>
internal class FileEntry
{
    public string Name { get; set; }

    /// <summary>
    /// Length of the name in ASCII bytes, one per character.
    /// </summary>
    public int NameLength
    {
        get { return this.Name == null ? 0 : Encoding.ASCII.GetByteCount(this.Name); }
    }

    public int Size { get; set; }

    public int CompressedSize { get; set; }

    public int Flags { get; set; }

    public long ModifiedTime2 { get; set; }

    public long Attributes { get; set; }
}
