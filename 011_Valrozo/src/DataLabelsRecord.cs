/// <summary>
/// A style sheet that also carries data-label settings: a caption string, get and set pairs for six
/// show flags (value, percent, category, series name, legend key, bubble size) and a FunctionKind.
/// </summary>
internal interface DataLabelsRecord : IStyleSheet
{
	string Caption();
	void Caption(string value);
	bool ShowValue();
	void ShowValue(bool value);
	bool ShowPercent();
	void ShowPercent(bool value);
	bool ShowCategory();
	void ShowCategory(bool value);
	bool ShowSeriesName();
	void ShowSeriesName(bool value);
	bool ShowLegendKey();
	void ShowLegendKey(bool value);
	bool ShowBubbleSize();
	void ShowBubbleSize(bool value);
	FunctionKind Function();
	void Function(FunctionKind value);
}
