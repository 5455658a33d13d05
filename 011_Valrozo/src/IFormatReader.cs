/// <summary>
/// Reads foreground and background colour values and a fill, and has get and set pairs for
/// visibility, style key and enabled.
/// </summary>
internal interface IFormatReader
{
	ColorValue Foreground();
	FillCore Fill();
	ColorValue Background();
	bool IsVisible();
	void IsVisible(bool value);
	CellStyleKey StyleKey();
	void StyleKey(CellStyleKey value);
	bool IsEnabled();
	void IsEnabled(bool value);
}
