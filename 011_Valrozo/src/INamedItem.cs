/// <summary>
/// A defined name of the workbook (CellFormula).
/// </summary>
internal interface INamedItem
{
}
