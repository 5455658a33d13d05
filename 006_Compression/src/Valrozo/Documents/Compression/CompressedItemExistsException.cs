using System;

namespace Valrozo.Documents.Compression
{
    /// <summary>
    /// Represents errors that occur when the item exists in the Compression component.
    /// </summary>
    internal class CompressedItemExistsException : CompressionException
    {
        /// <summary>
        /// Default text passed to the base class by the two overloads without a message argument,
        /// (item) and (item, inner). In the other two constructors, the parameter also called
        /// message hides this field, so callers who supply their own wording get exactly that text.
        /// Renaming that parameter would make those constructors silently fall back to this
        /// constant. Editing the text here changes what every caller sees when it relies on the
        /// default.
        /// </summary>
        private const string message = "Cannot perform the requested operation on an item that exists.";

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemExistsException"/> class with the <see cref="CompressedItem"/> instance that is making the exception.
        /// </summary>
        /// <param name="item">The instance that is making the exception.</param>
        public CompressedItemExistsException(CompressedItem item)
            : base(message, item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemExistsException"/> with a specified error message and the <see cref="CompressedItem"/> instance that is making the exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The instance that is making the exception.</param>
        public CompressedItemExistsException(string message, CompressedItem item)
            : base(message, item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemExistsException"/> class with the <see cref="CompressedItem"/> instance that is making the exception and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="item">The instance that is making the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public CompressedItemExistsException(CompressedItem item, Exception inner)
            : base(message, item, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedItemExistsException"/> class with a specified error message, the <see cref="CompressedItem"/> instance that is making the exception, and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The instance that is making the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public CompressedItemExistsException(string message, CompressedItem item,Exception inner)
            : base(message, item,inner) { }
    }
}
