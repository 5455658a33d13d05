using System.Runtime.CompilerServices;

/// <summary>
/// Only Vertical has a setter, SetVertical; the other members are read-only.
/// </summary>
internal interface ISheetRange : ICellProperties
{
	[SpecialName]
	ColorValue FillFormat();

	[SpecialName]
	ColorValue FontFormat();

	[SpecialName]
	FormulaToken[] FormulaTokens();

	[SpecialName]
	bool Vertical();

	[SpecialName]
	void SetVertical(bool value);

	[SpecialName]
	ColorValue PatternFormat();

	[SpecialName]
	FormulaToken[] ValueTokens();

	[SpecialName]
	ColorValue IndentFormat();
}
