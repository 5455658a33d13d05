/// <summary>
/// Gives the formula tokens that refer to the cells of a range or a name.
/// </summary>
internal interface IColumnProvider
{
	FormulaToken[] GetColumns();
}
