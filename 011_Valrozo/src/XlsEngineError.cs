/*
 * Internal exception type deriving from XlsDocumentEngineException, with one constructor that
 * takes a string.
 */
using Valrozo.Documents.Xls;

internal class XlsEngineError : XlsDocumentEngineException
{
   internal XlsEngineError(string message)
   {
   }
}
