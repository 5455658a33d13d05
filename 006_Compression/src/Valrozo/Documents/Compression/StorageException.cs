using System;

namespace Valrozo.Documents.Compression
{
    /// <summary>
    /// Represents the exceptions that occur due to an unexpected error in the Compression component.
    /// </summary>
    internal class StorageException : CompressionException
    {
        /// <summary>
        /// Default text for the four overloads that accept no message: (), (inner), (item) and
        /// (item, inner). The remaining four take a string parameter with the same name, which
        /// hides this constant inside their base calls, so any message a caller passes reaches the
        /// base class unchanged. Renaming that parameter would make those overloads bind to this
        /// constant and discard the caller's message with no compile error. The wording describes a
        /// failure inside the component rather than bad input. Because this is a private const, it
        /// cannot be overridden or read from outside this class. Any change to the text applies to
        /// every place where one of the four default overloads is used.
        /// </summary>
        private const string message = "An unexpected internal failure occurred in Compression component.";

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class.
        /// </summary>
        public StorageException()
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with the reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public StorageException(Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public StorageException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with the <see cref="CompressedItem"/> instance that is making the exception.
        /// </summary>
        /// <param name="item">The instance that is making the exception.</param>
        public StorageException(CompressedItem item)
            : base(message, item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public StorageException(string message, Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with a specified error message and the <see cref="CompressedItem"/> instance that is making the exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The instance that is making the exception.</param>
        public StorageException(string message, CompressedItem item)
            : base(message, item) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with the <see cref="CompressedItem"/> instance that is making the exception and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="item">The instance that is making the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public StorageException(CompressedItem item, Exception inner)
            : base(message, item, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageException"/> class with a specified error message, the <see cref="CompressedItem"/> instance that is making the exception, and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The instance that is making the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public StorageException(string message, CompressedItem item, Exception inner)
            : base(message, item, inner) { }
    }
}
