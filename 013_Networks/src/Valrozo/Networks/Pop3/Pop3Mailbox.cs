namespace Valrozo.Networks.Pop3
{
    /// <summary>
    /// Represents the state of a POP3 mailbox: the number of messages and their total size.
    /// </summary>
    public class Pop3Mailbox
    {
        private readonly int count;
        private readonly long size;

        internal Pop3Mailbox(int count, long size)
        {
            this.count = count;
            this.size = size;
        }

        /// <summary>
        /// Gets the number of messages.
        /// </summary>
        public int Count
        {
            get { return this.count; }
        }

        /// <summary>
        /// Gets the total size of the messages in bytes.
        /// </summary>
        public long Size
        {
            get { return this.size; }
        }
    }
}
