namespace Valrozo.Documents.Xls
{
	/// <summary>The external references of a workbook's XLSX parts (<see cref="EntryCollection3"/>); nothing calls a member through it.</summary>
	internal interface IEntryCollection2
	{
	}
}
