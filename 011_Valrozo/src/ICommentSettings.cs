/*
 * Paired accessors over IContextProvider: GetMode with SetValue for an Alignment2, tint, owner
 * BorderStyle and visibility; GetStore, a ColorValue, is read-only.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal interface ICommentSettings : IContextProvider
{
	[SpecialName]
	Alignment2 GetMode();

	[SpecialName]
	void SetValue(Alignment2 value);

	[SpecialName]
	ColorValue GetStore();

	[SpecialName]
	Color GetTint();

	[SpecialName]
	void SetTint(Color value);

	[SpecialName]
	BorderStyle GetOwner();

	[SpecialName]
	void SetOwner(BorderStyle value);

	[SpecialName]
	bool GetVisible();

	[SpecialName]
	void SetVisible(bool value);
}
