using System;

namespace Valrozo.Networks.Imap4
{
    /// <summary>
    /// The exception thrown when an IMAP 4 server refuses a command.
    /// </summary>
    public class Imap4Exception : Exception
    {
        internal Imap4Exception(ImapErrorCode code, string message)
            : base(message)
        {
        }
    }
}
