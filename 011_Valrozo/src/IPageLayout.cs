/// <summary>
/// A formula record that covers a range of cells (ARRAY, SHRFMLA): the range (first and last row,
/// first and last column) and the formula's tokens.
/// </summary>
internal interface IPageLayout
{
	/// <summary>First row.</summary>
	int Top();

	void Top(int value);

	/// <summary>Last row.</summary>
	int Height();

	void Height(int value);

	/// <summary>First column.</summary>
	int Entries();

	void Left(int value);

	/// <summary>Last column.</summary>
	int Width();

	void Width(int value);

	FormulaToken[] Columns();
}
