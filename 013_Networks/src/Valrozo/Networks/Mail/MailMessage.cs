using System;
using System.IO;

namespace Valrozo.Networks.Mail
{
    /// <summary>
    /// Represents an e-mail message as its RFC 822 text.
    /// </summary>
    public class MailMessage
    {
        private byte[] content;

        private MailMessage(byte[] content)
        {
            this.content = content;
        }

        /// <summary>
        /// Reads a message from a stream to its end.
        /// </summary>
        /// <param name="stream">The stream that holds the RFC 822 text.</param>
        /// <returns>The message.</returns>
        public static MailMessage Load(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return new MailMessage(buffer.ToArray());
            }
        }


        /// <summary>
        /// Writes the message to a stream.
        /// </summary>
        /// <param name="stream">The stream to write the RFC 822 text to.</param>
        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            stream.Write(this.content, 0, this.content.Length);
        }
    }
}
