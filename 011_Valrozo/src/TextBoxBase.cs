using System.Collections;

/// <summary>A shape that shows a part of its own (a chart) instead of text, as the drawing hands it out.</summary>
internal abstract class TextBoxBase : ChartLayoutCore
{
	protected TextBoxBase(OwnerContext owner, object parent)
		: base(owner, parent)
	{
	}

	protected TextBoxBase(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
		: base(owner, parent, frame, site)
	{
	}
}
