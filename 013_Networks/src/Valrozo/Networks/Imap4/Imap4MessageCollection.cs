using System.Collections.ObjectModel;

namespace Valrozo.Networks.Imap4
{
    /// <summary>
    /// Represents a list of IMAP 4 messages.
    /// </summary>
    public class Imap4MessageCollection : Collection<Imap4Message>
    {
    }
}
