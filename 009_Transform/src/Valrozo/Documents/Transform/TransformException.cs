/*
 * Defines the exception type for transformation failures, with the message, inner-exception and
 * serialization constructors, so it can carry a cause and be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Base of the errors a transformation raises.
    /// </summary>
    [Serializable]
    internal class TransformException : Exception
    {
        public TransformException(string message) : base(message)
        {
        }

        public TransformException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected TransformException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
