/// <summary>
/// Get and set pairs for how a chart series is drawn: line visibility, colour, integer width,
/// pattern and weight; marker visibility and colour; fill visibility, colour and pattern type; and
/// the smooth and shadow flags. Width is a plain int, while weight uses the XlsChartLineWeight
/// enum.
/// </summary>
internal interface IChartSeriesStyle
{
	bool LineVisible();
	void LineVisible(bool value);
	System.Drawing.Color LineColor();
	void LineColor(System.Drawing.Color value);
	bool MarkerVisible();
	void MarkerVisible(bool value);
	System.Drawing.Color MarkerColor();
	void MarkerColor(System.Drawing.Color value);
	int LineWidth();
	void LineWidth(int value);
	bool FillVisible();
	void FillVisible(bool value);
	System.Drawing.Color FillColor();
	void FillColor(System.Drawing.Color value);
	Valrozo.Documents.Xls.XlsChartLinePattern LinePattern();
	void LinePattern(Valrozo.Documents.Xls.XlsChartLinePattern value);
	Valrozo.Documents.Xls.XlsChartLineWeight LineWeight();
	void LineWeight(Valrozo.Documents.Xls.XlsChartLineWeight value);
	Valrozo.Documents.Xls.XlsFillPatternType FillPattern();
	void FillPattern(Valrozo.Documents.Xls.XlsFillPatternType value);
	bool Smooth();
	void Smooth(bool value);
	bool Shadow();
	void Shadow(bool value);
}
