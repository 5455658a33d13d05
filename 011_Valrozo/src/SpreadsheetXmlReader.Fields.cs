/// <summary>The namespaces of the OpenDocument table and settings elements the sheet reader looks for.</summary>
internal partial class SpreadsheetXmlReader
{
	private static readonly string xmlTableNs = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

	private static readonly string xmlConfigNs = "urn:oasis:names:tc:opendocument:xmlns:config:1.0";
}
