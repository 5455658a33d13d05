using System;
using System.Runtime.Serialization;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// The exception that is thrown when a stream operation fails.
    /// </summary>
    class StreamOperationException : Exception
    {
        #region Constructors
        /// <summary>
        /// Parameterless form leaves the message to the base Exception default.
        /// </summary>
        public StreamOperationException()
        {
        }

        /// <summary>
        /// Constructs the exception with the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public StreamOperationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs the exception from serialized data.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source and destination of the serialization.</param>
        protected StreamOperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs the exception with the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public StreamOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
