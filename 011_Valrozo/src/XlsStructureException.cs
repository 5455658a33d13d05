/*
 * Engine exception type; every constructor passes an empty string as the base message and keeps
 * any inner exception.
 */
using System;

internal class XlsStructureException : Valrozo.Documents.Xls.XlsDocumentEngineException
{
	public XlsStructureException()
		: base("")
	{
	}

	public XlsStructureException(string message)
		: base("")
	{
	}

	public XlsStructureException(string message, Exception innerException)
		: base("", innerException)
	{
	}
}
