using System.Runtime.CompilerServices;

internal class CursorView : CellFormat5
{
	private FontItem font;

	public CursorView(CellFormat5 format)
		: base(format.GetOwner2(), ((ProxyWrapper)format).GetTargetProxy())
	{
		format.AttachView(this);
		font = base.GetOwner2().GetFont(format.GetStringValue());
		((ProxyWrapper)this).SetIndex(-1);
		GetNamedStyle();
		Assign(format);
	}

	[SpecialName]
	public override IVisualElement GetSource()
	{
		return font;
	}
}
