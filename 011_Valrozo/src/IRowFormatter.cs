/// <summary>
/// Resolves a CellRange from a Document2 and a Worksheet.
/// </summary>
internal interface IRowFormatter
{
	CellRange Resolve(Document2 document, Worksheet sheet);
}
