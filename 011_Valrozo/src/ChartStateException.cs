/*
 * Declares an internal exception derived from XlsDocumentEngineException, so any handler catching
 * that base type also catches this one.
 */
using System;
using Valrozo.Documents.Xls;

internal class ChartStateException : XlsDocumentEngineException
{
    internal ChartStateException()	 { }
    /// <summary>
    /// Passes the message straight to the base constructor without changing it.
    /// </summary>
    internal ChartStateException(string message) : base(message) { }
    internal ChartStateException(string message, Exception innerException) : base(message, innerException) { }
}
