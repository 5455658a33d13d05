/*
 * Engine exception type; the constructors that take a message pass an empty string to the base
 * instead.
 */
using System;

internal class XlsFormatException : Valrozo.Documents.Xls.XlsDocumentEngineException
{
	public XlsFormatException()
	{
	}

	public XlsFormatException(string message)
		: base("")
	{
	}

	public XlsFormatException(string message, Exception innerException)
		: base("", innerException)
	{
	}
}
