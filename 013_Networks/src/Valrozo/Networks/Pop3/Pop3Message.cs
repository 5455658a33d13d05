using Valrozo.Networks.Mail;

namespace Valrozo.Networks.Pop3
{
    /// <summary>
    /// Represents a message in a POP3 mailbox: its number, unique id, size and, when asked for,
    /// its headers.
    /// </summary>
    public class Pop3Message
    {
        private int sequenceNumber;
        private string uniqueId;
        private long size;
        private MailMessage header;

        internal Pop3Message(int sequenceNumber, string uniqueId)
        {
            this.sequenceNumber = sequenceNumber;
            this.uniqueId = uniqueId;
        }

        internal Pop3Message(int sequenceNumber, string uniqueId, long size)
            : this(sequenceNumber, uniqueId)
        {
            this.size = size;
        }

        /// <summary>
        /// Gets the message number.
        /// </summary>
        public int SequenceNumber
        {
            get { return this.sequenceNumber; }
            internal set { this.sequenceNumber = value; }
        }

        /// <summary>
        /// Gets the unique id (UIDL) of the message.
        /// </summary>
        public string UniqueId
        {
            get { return this.uniqueId; }
            internal set { this.uniqueId = value; }
        }

        /// <summary>
        /// Gets the size of the message in bytes.
        /// </summary>
        public long Size
        {
            get { return this.size; }
            internal set { this.size = value; }
        }

        /// <summary>
        /// Gets the headers and first body line of the message, when they were listed.
        /// </summary>
        public MailMessage Header
        {
            get { return this.header; }
        }

        internal void a(MailMessage header)
        {
            this.header = header;
        }
    }
}
