/*
 * Extends CellAddress with sizing against a SerializationContext, appending addresses, record and
 * address arrays, and split, start, end and length accessors.
 */
using System.Runtime.CompilerServices;

internal interface IWorksheetCollection : CellAddress
{
	int GetSize(SerializationContext context);

	void Append(CellAddress address);

	RecordBase2[] GetItems(bool includeAll);

	CellAddress[] GetAddresses(int count);

	[SpecialName]
	int RecordSize();

	[SpecialName]
	void Split(int value);

	[SpecialName]
	int Start();

	[SpecialName]
	void End(int value);

	[SpecialName]
	int DataLength();

	[SpecialName]
	RecordKind2 Entries();
}
