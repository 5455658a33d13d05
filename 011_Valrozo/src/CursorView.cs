/*
 * Builds a view over an existing format: it registers with that format, copies its state, and
 * exposes the format's font as its source.
 */
using System.Runtime.CompilerServices;

internal partial class CursorView : CellFormat5
{
	private FontItem font;

	public CursorView(CellFormat5 format)
		: base(format.GetOwner2(), ((ProxyWrapper)format).GetTargetProxy())
	{
		format.AttachView(this);
		font = format.GetFont();
		this.SetIndex(-1);
		GetNamedStyle();
		Assign(format);
	}

	[SpecialName]
	public override IVisualElement GetSource()
	{
		return font;
	}
}
