using System;
using System.IO;

namespace Valrozo.Networks.Mail
{
    /// <summary>
    /// Represents an attachment of a mail message; disposing it releases its content stream.
    /// </summary>
    public class Attachment : IDisposable
    {
        private Stream contentStream;

        internal Attachment(Stream contentStream)
        {
            this.contentStream = contentStream;
        }

        /// <summary>
        /// Releases the content stream.
        /// </summary>
        public void Dispose()
        {
            if (this.contentStream != null)
            {
                this.contentStream.Dispose();
                this.contentStream = null;
            }
        }
    }
}
