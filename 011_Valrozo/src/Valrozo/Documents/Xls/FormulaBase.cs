namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// The base of the formulas a table column writes into its cells (SubtotalFormula).
	/// </summary>
	internal abstract class FormulaBase
	{
	}
}
