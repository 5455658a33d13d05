/*
 * Declares chart display settings as getter and setter pairs: opacity, text size, scale, show
 * flags for title, legend, grid and axes, auto-scale and auto-size, rounding and shadow, and a
 * position and size. StyleSheet alone has no setter.
 */
using System.Runtime.CompilerServices;

/// <summary>
/// Extends IDocumentState, so implementers also supply its members.
/// </summary>
internal interface IChartSettings : IDocumentState
{
	[SpecialName]
	double Opacity();

	[SpecialName]
	void Opacity(double value);

	[SpecialName]
	FontSize TextSize();

	[SpecialName]
	void TextSize(FontSize value);

	[SpecialName]
	double Scale();

	[SpecialName]
	void Scale(double value);

	[SpecialName]
	IStyleSheet StyleSheet();

	[SpecialName]
	bool ShowTitle();

	[SpecialName]
	void ShowTitle(bool value);

	[SpecialName]
	bool ShowLegend();

	[SpecialName]
	void ShowLegend(bool value);

	[SpecialName]
	bool ShowGrid();

	[SpecialName]
	void ShowGrid(bool value);

	[SpecialName]
	bool ShowAxes();

	[SpecialName]
	void ShowAxes(bool value);

	[SpecialName]
	bool AutoScale();

	[SpecialName]
	void AutoScale(bool value);

	[SpecialName]
	bool AutoSize();

	[SpecialName]
	void AutoSize(bool value);

	[SpecialName]
	bool Rounded();

	[SpecialName]
	void Rounded(bool value);

	[SpecialName]
	bool Shadowed();

	[SpecialName]
	void Shadowed(bool value);

	/// <summary>
	/// Position and size are four separate doubles, each set on its own rather than as one
	/// rectangle.
	/// </summary>
	[SpecialName]
	double PositionX();

	[SpecialName]
	void PositionX(double value);

	[SpecialName]
	double PositionY();

	[SpecialName]
	void PositionY(double value);

	[SpecialName]
	double SizeX();

	[SpecialName]
	void SizeX(double value);

	[SpecialName]
	double SizeY();

	[SpecialName]
	void SizeY(double value);
}
