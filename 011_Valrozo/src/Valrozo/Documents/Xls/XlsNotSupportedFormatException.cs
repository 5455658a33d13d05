/*
 * Serializable exception deriving from XlsException; its constructors forward any message and
 * inner exception unchanged to the base class.
 */
using System;

namespace Valrozo.Documents.Xls;

[Serializable]
public class XlsNotSupportedFormatException : XlsException {
    public XlsNotSupportedFormatException() { }
    public XlsNotSupportedFormatException(string message) : base(message) { }
    public XlsNotSupportedFormatException(string message, Exception innerException) : base(message, innerException) { }
}
