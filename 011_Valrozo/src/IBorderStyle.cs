/// <summary>
/// The fill of a cell format: the pattern (Density), its colour (Fore, index Alignment), the colour behind it
/// (Back, index Justification) and a gradient (ColorList).
/// </summary>
internal interface IBorderStyle
{
	System.Drawing.Color ForeColor();
	void ForeColor(System.Drawing.Color value);
	Alignment2 Alignment();
	void Alignment(Alignment2 value);
	void Density(CellStyleKey value);
	void BackColor(System.Drawing.Color value);
	void Justification(Alignment2 value);
	System.Drawing.Color BackColor();
	CellStyleKey Density();
	Alignment2 Justification();
	/// <summary>The gradient of a gradient fill.</summary>
	Valrozo.Documents.Xls.IColorCollection ColorList();
}
