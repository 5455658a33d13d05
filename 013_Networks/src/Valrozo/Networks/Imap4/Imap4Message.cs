using System;
using System.Collections.Generic;
using Valrozo.Networks.Mail;

namespace Valrozo.Networks.Imap4
{
    /// <summary>
    /// Represents the summary of an IMAP 4 message: its numbers, size and main headers.
    /// </summary>
    public class Imap4Message
    {
        private int sequenceNumber;
        private string uniqueId;
        private int length;
        private string subject;
        private DateTime date;
        private MailAddress from;

        /// <summary>
        /// Initializes a new instance of the Imap4Message class.
        /// </summary>
        public Imap4Message()
        {
        }

        /// <summary>
        /// Gets the sequence number of the message.
        /// </summary>
        public int SequenceNumber
        {
            get { return this.sequenceNumber; }
            internal set { this.sequenceNumber = value; }
        }

        /// <summary>
        /// Gets the unique id of the message.
        /// </summary>
        public string UniqueId
        {
            get { return this.uniqueId; }
            internal set { this.uniqueId = value; }
        }

        /// <summary>
        /// Gets the size of the message in bytes.
        /// </summary>
        public int Length
        {
            get { return this.length; }
            internal set { this.length = value; }
        }

        /// <summary>
        /// Gets the decoded subject.
        /// </summary>
        public string Subject
        {
            get { return this.subject; }
            internal set { this.subject = value; }
        }

        /// <summary>
        /// Gets the date of the message in local time.
        /// </summary>
        public DateTime Date
        {
            get { return this.date; }
            internal set { this.date = value; }
        }

        /// <summary>
        /// Gets the sender.
        /// </summary>
        public MailAddress From
        {
            get { return this.from; }
            internal set { this.from = value; }
        }

        /// <summary>
        /// Takes Subject (RFC 2047 words decoded), From and Date from an RFC 822 header block.
        /// </summary>
        internal void LoadHeaders(string header)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string name = null;
            foreach (string line in header.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                if (line.Length == 0)
                    break;
                if ((line[0] == ' ' || line[0] == '\t') && name != null)
                {
                    fields[name] += line;
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                name = line.Substring(0, colon).Trim();
                if (!fields.ContainsKey(name))
                    fields[name] = line.Substring(colon + 1).Trim();
                else
                    name = null;
            }
            string value;
            if (fields.TryGetValue("Subject", out value))
                this.Subject = SecureString.EncodeToString(value);
            if (fields.TryGetValue("From", out value))
            {
                MailAddressCollection addresses = new MailAddressCollection();
                addresses.Add(value);
                if (addresses.Count > 0)
                    this.From = addresses[0];
            }
            if (fields.TryGetValue("Date", out value))
                this.Date = DateParser.Parse(value);
        }
    }
}
