/*
 * Declares a serializable TransformException subtype whose constructors only forward a message,
 * inner exception or serialized state to the base class.
 */
using System;
using System.Runtime.Serialization;
using Valrozo.Documents.Transform;

[Serializable]
internal class LimitExceededException: TransformException {
    /// <summary>
    /// Without arguments, the fixed generic message is used.
    /// </summary>
    internal LimitExceededException(): base("Document transformation error.") {
    }

    public LimitExceededException(string message): base(message) {
    }

    protected LimitExceededException(SerializationInfo info, StreamingContext context): base(info, context) {
    }

    public LimitExceededException(string message, Exception innerException): base(message, innerException) {
    }
}
