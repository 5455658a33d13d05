/// <summary>
/// Combines ICellFormat with IDisposableResource, so implementations carry disposal
/// responsibilities.
/// </summary>
internal interface CellView : ICellFormat, IDisposableResource
{
	bool AllSelected();
	IBorderStyle Navigator();
	bool HasMatch();
	string Title();
}
