using System;
using System.IO.Compression;
using System.Security.Permissions;

namespace Valrozo.Documents.Compression
{
    /// <summary>
    /// Represents an exception thrown when the compression engine encounters an error.
    /// </summary>
    /// <seealso cref="Valrozo.Documents.Compression.CompressedItem"/>
    public class CompressionException : Exception
    {
        /// <summary>
        /// Holds the item that caused the error; stays null when either message-only constructor is
        /// used, so readers of Item must allow for null.
        /// </summary>
        private CompressedItem gq;

        /// <summary>
        /// Initializes a new instance of the <see cref="Valrozo.Documents.Compression.CompressionException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public CompressionException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Valrozo.Documents.Compression.CompressionException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public CompressionException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Valrozo.Documents.Compression.CompressionException"/> class with a specified error message and a specified <see cref="Valrozo.Documents.Compression.CompressedItem"/>.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The <see cref="Valrozo.Documents.Compression.CompressedItem"/> that is the cause of the exception.</param>
        public CompressionException(string message, CompressedItem item) : base(message){
            gq = item;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Valrozo.Documents.Compression.CompressionException"/> class with a specified error message, a specified <see cref="Valrozo.Documents.Compression.CompressedItem"/>, and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="item">The <see cref="Valrozo.Documents.Compression.CompressedItem"/> that is the cause of the exception.</param>
        /// <param name="inner">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public CompressionException(string message, CompressedItem item, Exception inner): base(message, inner){
            // Null is accepted for item here and in the two-argument overload; Item then returns
            // null, the same as with the message-only constructors.
            gq = item;
        }

        /// <summary>
        /// Internal, so only code in this assembly can read the item; the setter lets it be
        /// attached or replaced after the exception is constructed.
        /// </summary>
        internal CompressedItem Item
        {
            get { return gq; }
            set { gq = value; }
        }
    }
}
