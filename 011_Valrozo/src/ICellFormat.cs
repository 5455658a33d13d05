/*
 * Declares a cell format's accessors, paired by name and marked SpecialName: border, fill, line
 * and shadow each have an Alignment2 style and a Color, followed by alignment, layout, many
 * boolean states, priority, level, label, hint, parent, anchor, order and mode. Handle, Layout,
 * Parent and OnDisposing have only a getter.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

/// <summary>
/// Extends IContextProvider, so an implementer supplies its members as well.
/// </summary>
internal interface ICellFormat : IContextProvider
{
	[SpecialName]
	BorderSetCore Handle();

	[SpecialName]
	Color BorderColor();

	[SpecialName]
	void BorderColor(Color value);

	[SpecialName]
	Alignment2 BorderStyle();

	[SpecialName]
	void BorderStyle(Alignment2 value);

	[SpecialName]
	Alignment2 FillStyle();

	[SpecialName]
	void FillStyle(Alignment2 value);

	[SpecialName]
	Color FillColor();

	[SpecialName]
	void FillColor(Color value);

	[SpecialName]
	Alignment2 LineStyle();

	[SpecialName]
	void LineStyle(Alignment2 value);

	[SpecialName]
	Color LineColor();

	[SpecialName]
	void LineColor(Color value);

	/// <summary>
	/// Alignment here is a CellStyleKey, while the style accessors above use Alignment2.
	/// </summary>
	[SpecialName]
	CellStyleKey Alignment();

	[SpecialName]
	void Alignment(CellStyleKey value);

	[SpecialName]
	IVisualElement Layout();

	[SpecialName]
	bool Visible();

	[SpecialName]
	void Visible(bool value);

	[SpecialName]
	Stage Dock();

	[SpecialName]
	void Dock(Stage value);

	[SpecialName]
	bool Enabled();

	[SpecialName]
	void Enabled(bool value);

	[SpecialName]
	bool Locked();

	[SpecialName]
	void Locked(bool value);

	[SpecialName]
	bool Focused();

	[SpecialName]
	void Focused(bool value);

	[SpecialName]
	bool Expanded();

	[SpecialName]
	void Expanded(bool value);

	[SpecialName]
	bool Checked();

	[SpecialName]
	void Checked(bool value);

	[SpecialName]
	bool Selectable();

	[SpecialName]
	void Selectable(bool value);

	/// <summary>
	/// Priority, Level and Order are ints with no range set by this interface.
	/// </summary>
	[SpecialName]
	int Priority();

	[SpecialName]
	void Priority(int value);

	/// <summary>
	/// OnDisposing is read-only, and the AllVisible setter after it has no getter of that name.
	/// </summary>
	[SpecialName]
	bool OnDisposing();

	[SpecialName]
	void AllVisible(bool value);

	[SpecialName]
	bool Resizable();

	[SpecialName]
	void Resizable(bool value);

	[SpecialName]
	bool Collapsible();

	[SpecialName]
	void Collapsible(bool value);

	[SpecialName]
	string Label();

	[SpecialName]
	void Label(string value);

	[SpecialName]
	int Level();

	[SpecialName]
	void Level(int value);

	[SpecialName]
	string Hint();

	[SpecialName]
	void Hint(string value);

	[SpecialName]
	IIndexed Parent();

	[SpecialName]
	Color ShadowColor();

	[SpecialName]
	void ShadowColor(Color value);

	[SpecialName]
	Alignment2 ShadowStyle();

	[SpecialName]
	void ShadowStyle(Alignment2 value);

	/// <summary>
	/// Anchor takes SaveFlags, a flags enum, so its two bits may be set together.
	/// </summary>
	[SpecialName]
	SaveFlags Anchor();

	[SpecialName]
	void Anchor(SaveFlags value);

	[SpecialName]
	int Order();

	[SpecialName]
	void Order(int value);

	[SpecialName]
	bool Pinned();

	[SpecialName]
	void Pinned(bool value);

	[SpecialName]
	Step Mode();

	[SpecialName]
	void Mode(Step value);

	[SpecialName]
	bool Hidden();

	[SpecialName]
	void Hidden(bool value);
}
