using System.Drawing;

/// <summary>Token array moves the sheet calls (cell records keep their formulas as token arrays).</summary>
internal partial class ExcelReferenceParser
{
	/// <summary>The tokens moved by <paramref name="rows"/> and <paramref name="columns"/> (a copied array formula).</summary>
	internal FormulaToken[] a(FormulaToken[] tokens, int rows, int columns)
	{
		FormulaToken[] moved = new FormulaToken[tokens.Length];
		for (int i = 0; i < tokens.Length; i++)
		{
			moved[i] = tokens[i].MoveClamped(rows, columns, this.parserWorkbook);
		}
		return moved;
	}

	/// <summary>
	/// The tokens of a formula of the sheet <paramref name="sheetIndex"/> at <paramref name="row"/>, <paramref name="column"/>
	/// after the cells of <paramref name="source"/> on <paramref name="sourceSheet"/> moved to <paramref name="target"/> on <paramref name="targetSheet"/>.
	/// </summary>
	internal FormulaToken[] a(FormulaToken[] tokens, int sheetIndex, int sourceSheet, Rectangle source, int targetSheet, Rectangle target, int row, int column)
	{
		FormulaToken[] moved = new FormulaToken[tokens.Length];
		for (int i = 0; i < tokens.Length; i++)
		{
			bool changed;
			moved[i] = tokens[i].CloneWithValue(sheetIndex, row, column, sourceSheet, source, targetSheet, target, out changed, this.parserWorkbook);
		}
		return moved;
	}

	/// <summary>The text of a formula (see the four-argument form); <paramref name="local"/> is the sheets' own spelling, which the tokens do not use.</summary>
	internal string a(FormulaToken[] tokens, int row, int column, bool r1c1, bool local)
	{
		return this.a(tokens, row, column, r1c1);
	}
}
