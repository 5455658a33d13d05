namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// A region that copies itself.
	/// </summary>
	internal interface IDataHolder
	{
		CellFormat3 Clone();
	}
}
