/*
 * Change-handler add and remove, object cell access by row and column, and a Separator call.
 */
using System.Runtime.CompilerServices;

internal interface IDocumentWriter
{
	[SpecialName]
	void AddChanged(RecordEventHandler value);

	[SpecialName]
	void RemoveCellChanged(RecordEventHandler value);

	object GetCell(int row, int column);

	void SetCellObject(object value, int row, int column);

	void Separator();
}
