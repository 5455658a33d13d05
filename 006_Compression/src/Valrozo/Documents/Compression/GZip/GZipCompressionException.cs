using System;

namespace Valrozo.Documents.Compression.GZip
{
    /// <summary>
    /// Represents an exception that is thrown when compressing content with GZip.
    /// </summary>
    public class GZipCompressionException : CompressionException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GZipCompressionException"/> class.
        /// </summary>
        /// <param name="message">An <see cref="string"/> representing a message that describes the error.</param>
        public GZipCompressionException(string message)
            : this(message, (CompressedItem)null, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GZipCompressionException"/> class.
        /// </summary>
        /// <param name="message">An <see cref="string"/> representing a message that describes the error.</param>
        /// <param name="inner">The inner <see cref="Exception"/>.</param>
        public GZipCompressionException(string message, Exception inner)
            : this(message, (CompressedItem)null, inner)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GZipCompressionException"/> class.
        /// </summary>
        /// <param name="message">An <see cref="string"/> representing a message that describes the error.</param>
        /// <param name="item">The <see cref="CompressedItem"/> that generated this exception.</param>
        public GZipCompressionException(string message, CompressedItem item)
            : this(message, item, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GZipCompressionException"/> class.
        /// </summary>
        /// <param name="message">An <see cref="string"/> representing a message that describes the error.</param>
        /// <param name="item">The <see cref="CompressedItem"/> that generated this exception.</param>
        /// <param name="inner">The inner <see cref="Exception"/>.</param>
        public GZipCompressionException(string message, CompressedItem item, Exception inner)
            : base(message, item, inner)
        { }
    }
}
