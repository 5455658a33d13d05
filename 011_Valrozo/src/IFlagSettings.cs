/*
 * Getter and setter pairs for bold, a double opacity, an int line width, and further booleans
 * named hidden and italic.
 */
using System.Runtime.CompilerServices;

internal interface IFlagSettings
{
	[SpecialName]
	bool IsBold();

	[SpecialName]
	void SetBold(bool value);

	[SpecialName]
	double Opacity();

	[SpecialName]
	void SetOpacity(double value);

	[SpecialName]
	int LineWidth();

	[SpecialName]
	void SetLineWidth(int value);

	[SpecialName]
	bool IsHidden();

	[SpecialName]
	void SetHiddenState(bool value);

	[SpecialName]
	bool IsItalic();

	[SpecialName]
	void SetHidden(bool value);
}
