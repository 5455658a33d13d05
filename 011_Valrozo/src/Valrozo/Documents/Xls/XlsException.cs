/*
 * Declares two exception types that only forward the standard message and inner-exception
 * constructors to their base classes.
 */
using System;

namespace Valrozo.Documents.Xls
{
    [Serializable]
    public class XlsException : Exception
    {
        public XlsException() : base() { }
        public XlsException(string message) : base(message) { }
        public XlsException(string message, Exception innerException) : base(message, innerException) { }
    }
    /// <summary>
    /// Deriving from XlsException means a handler catching XlsException also catches this type,
    /// while callers can still catch it separately.
    /// </summary>
    [Serializable]
    public class XlsDocumentEngineException : XlsException
    {
        public XlsDocumentEngineException() : base() { }
        public XlsDocumentEngineException(string message) : base(message) { }
        public XlsDocumentEngineException(string message, Exception innerException) : base(message, innerException) { }
    }
}
