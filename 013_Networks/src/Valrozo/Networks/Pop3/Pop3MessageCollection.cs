using System.Collections.ObjectModel;

namespace Valrozo.Networks.Pop3
{
    /// <summary>
    /// Represents a list of POP3 messages.
    /// </summary>
    public class Pop3MessageCollection : Collection<Pop3Message>
    {
    }
}
