/// <summary>An object whose state is completed after the workbook has been read (its pending edit written, its view built).</summary>
internal interface CellBase
{
	void Refresh();
}
