/// <summary>
/// Style accessors for font colour, rotation, spacing, an end-cap flag and an enabled setter; the
/// FillColor setter takes a Color, but its getter returns an IDisplayTarget, as Duplicate also
/// does.
/// </summary>
internal interface ICellStyle2
{
	System.Drawing.Color FontColor();
	void FillColor(System.Drawing.Color value);
	IDisplayTarget Duplicate();
	IDisplayTarget FillColor();
	int GetHashCode();
	void Rotation(int value);
	int Rotation();
	void Spacing(int value);
	bool EndCap();
	void IsEnabled(bool value);
}
