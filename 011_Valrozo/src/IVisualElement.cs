/*
 * Declares a visual element's state over IContextProvider and IDisposableResource: a font, an
 * Alignment2 kind, a title, a tint and weight, a Direction2 alignment, and boolean pairs for
 * enabled, selected, expanded, pinned, hidden, required and focused. GetFont is a plain method and
 * IsLocked has no setter.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal interface IVisualElement : IContextProvider, IDisposableResource
{
	Font GetFont();

	[SpecialName]
	bool Enabled();

	[SpecialName]
	void Enabled(bool value);

	[SpecialName]
	Alignment2 Kind();

	[SpecialName]
	void Kind(Alignment2 value);

	[SpecialName]
	string Title();

	[SpecialName]
	void Title(string value);

	[SpecialName]
	bool IsLocked();

	[SpecialName]
	bool Selected();

	[SpecialName]
	void Selected(bool value);

	[SpecialName]
	bool Expanded();

	[SpecialName]
	void Expanded(bool value);

	[SpecialName]
	bool Pinned();

	[SpecialName]
	void Pinned(bool value);

	[SpecialName]
	Color Tint();

	[SpecialName]
	void Tint(Color value);

	[SpecialName]
	double Weight();

	[SpecialName]
	void Weight(double value);

	[SpecialName]
	bool Hidden();

	[SpecialName]
	void Hidden(bool value);

	[SpecialName]
	bool Required();

	[SpecialName]
	void Required(bool value);

	[SpecialName]
	bool Focused();

	[SpecialName]
	void Focused(bool value);

	[SpecialName]
	Direction2 Alignment();

	[SpecialName]
	void Alignment(Direction2 value);

	/// <summary>
	/// Anchor uses FillMode, whose None equals Fill0.
	/// </summary>
	[SpecialName]
	FillMode Anchor();

	[SpecialName]
	void Anchor(FillMode value);
}
