/*
 * Defines an exception, derived from TransformException, that callers can raise with a default
 * message, a custom message or an inner exception.
 */
using System;
using Valrozo.Documents.Transform;

[Serializable]
internal class ComplexityException : TransformException {
    /// <summary>
    /// Only this assembly can use the parameterless constructor, which supplies a fixed generic
    /// message.
    /// </summary>
    internal ComplexityException() : base("Document transformation error.") { }
    public ComplexityException(string message) : base(message) { }
    public ComplexityException(string message, Exception innerException) : base(message, innerException) { }
}
