using System.Collections.ObjectModel;

namespace Valrozo.Networks.Imap4
{
    /// <summary>
    /// Represents a list of IMAP 4 folders.
    /// </summary>
    public class Imap4FolderCollection : Collection<Imap4Folder>
    {
    }
}
