/// <summary>
/// Alignment has a getter and a setter. Density, BackColor and Justification have setters only.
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
}
