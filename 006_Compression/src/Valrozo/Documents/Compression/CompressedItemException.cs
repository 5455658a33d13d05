using System;

namespace Valrozo.Documents.Compression
{
    /// <summary>
    /// Represents errors that occur when the requested operation is not supported by an item of the Compression component.
    /// </summary>
    internal class CompressedItemException : CompressionException
    {
        /// <summary>
        /// Default text for the overloads that take no message, (item) and (item, inner). The
        /// overloads with a string parameter named message hide this constant, so their base calls
        /// pass the caller's text instead. If that parameter is renamed, those calls would quietly
        /// bind to this constant and drop the caller's message. Being a private const, the text is
        /// fixed at compile time and read only inside this class.
        /// </summary>
        private const string message = "The requested operation is not supported by the item.";

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemException"/>.
        /// </summary>
        /// <param name="item">The instance that is making the exception.</param>
        public CompressedItemException(CompressedItem item)
            : base(message, item) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemException"/> with the specified message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The instance that is making the exception.</param>
        public CompressedItemException(string message, CompressedItem item)
            : base(message, item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemException"/> with the item and a reference to the inner exception.
        /// </summary>
        /// <param name="item">The instance that is making the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public CompressedItemException(CompressedItem item, Exception inner)
            : base(message, item, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemException"/> class with a specified error message, the item, and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The instance that is making the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public CompressedItemException(string message, CompressedItem item, Exception inner)
            : base(message, item, inner) { }
    }
}
