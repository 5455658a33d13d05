/// <summary>
/// The settings a table style element gives a conditional format (<see cref="SettingsApplier"/>), over the format's
/// members: the pattern (and the pattern block's flag), bold, italic and strikeout of the font block, the pattern and font colours.
/// </summary>
internal partial class CellFormat2
{
	void ICellProperties.Fill(CellStyleKey value) { this.DataKind(value); }

	void ICellProperties.Patterned(bool value) { this.Vertical(value); }

	void ICellProperties.IndentColor(bool value) { this.IsLarge(value); }

	void ICellProperties.Emphasized(bool value) { this.Bold(value); }

	void ICellProperties.Hidden(bool value) { this.Shadowed(value); }

	ColorValue ISheetRange.NumberFormat() { return this.BorderFormat(); }

	ColorValue ISheetRange.FontStyleFormat() { return this.AlignFormat(); }

	void ISheetRange.SetCustomized(bool value) { this.Vertical(value); }
}
