/*
 * Serializable internal exception derived from XlsDocumentEngineException, created with or without
 * a message string.
 */
using System;
using Valrozo.Documents.Xls;

[Serializable]
internal class XlsEngineFailure : XlsDocumentEngineException {

internal XlsEngineFailure() {}

internal XlsEngineFailure(string message) {}

}
