namespace Valrozo.Networks.Imap4
{
    /// <summary>
    /// Represents an IMAP 4 folder and the counters the server reported for it.
    /// </summary>
    public class Imap4Folder
    {
        private string folder;
        private int exists;
        private int recent;
        private int unseen;
        private uint uidNext;
        private uint uidValidity;
        private bool marked;
        private bool selectable = true;

        /// <summary>
        /// Initializes a new instance of the Imap4Folder class.
        /// </summary>
        /// <param name="name">The name of the folder.</param>
        public Imap4Folder(string name)
        {
            this.folder = name;
        }

        /// <summary>
        /// Gets the name of the folder.
        /// </summary>
        public string Folder
        {
            get { return this.folder; }
            internal set { this.folder = value; }
        }

        /// <summary>
        /// Gets the number of messages in the folder.
        /// </summary>
        public int Exists
        {
            get { return this.exists; }
            internal set { this.exists = value; }
        }

        /// <summary>
        /// Gets the number of recent messages.
        /// </summary>
        public int Recent
        {
            get { return this.recent; }
            internal set { this.recent = value; }
        }

        /// <summary>
        /// Gets the number of unseen messages (SELECT: the number of the first unseen message).
        /// </summary>
        public int Unseen
        {
            get { return this.unseen; }
            internal set { this.unseen = value; }
        }

        /// <summary>
        /// Gets the unique id the next message will get.
        /// </summary>
        public uint UIDNext
        {
            get { return this.uidNext; }
            internal set { this.uidNext = value; }
        }

        /// <summary>
        /// Gets the unique id validity value of the folder.
        /// </summary>
        public uint UIDValidity
        {
            get { return this.uidValidity; }
            internal set { this.uidValidity = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the server marked the folder as interesting.
        /// </summary>
        public bool Marked
        {
            get { return this.marked; }
            internal set { this.marked = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the folder can be selected.
        /// </summary>
        public bool Selectable
        {
            get { return this.selectable; }
            internal set { this.selectable = value; }
        }
    }
}
