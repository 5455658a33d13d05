/// <summary>
/// How a range is deleted (<see cref="Valrozo.Documents.Xls.CellRange.ApplyStyle"/>): its cells are emptied, and the cells
/// right of it (<see cref="a"/>) or below it (<see cref="b"/>) move in, or none move (<see cref="c"/>).
/// </summary>
internal enum DisplayMode
{
	a,
	b,
	c
}
