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

	/// <summary>Colours the conditional format (<see cref="CellFormat2"/>) keeps beside the ones above.</summary>
	ColorValue BorderFormat();
	ColorValue TextFormat();
	ColorValue AlignFormat();
	/// <summary>The pattern colour and the font colour, as a table style element sets them (<see cref="SettingsApplier"/>).</summary>
	ColorValue NumberFormat();
	ColorValue FontStyleFormat();
	void SetCustomized(bool value);
}
