/*
 * Check-box button built on ShapeBase: IsEnabled holds the checked state in the V entry,
 * ApplyLayout paints the four on, off and down appearance drawables, and Refresh picks the Yes or
 * Off appearance state to match. Draw paints directly onto the page using absolute bounds.
 */
using System.Drawing;

internal class ToggleShape : ShapeBase
{
	private bool enabled;
	public ToggleShape(Page page, string name) : base(page, name)
	{
	}
	internal override void Draw()
	{
		base.Draw();
		DrawContext context = new DrawContext(base.GetBounds(), base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Alignment2 alignment = Alignment2.On;
		if (!this.IsEnabled)
		{
			alignment = Alignment2.Off;
		}
		Renderer.DrawCheckBox(base.Page.GetGraphics(), context, base.GetAnchorCode(base.Anchor), alignment);
	}
	protected override void ApplyLayout()
	{
		base.ApplyLayout();
		DrawContext context = new DrawContext(new RectangleF(PointF.Empty, base.GetSize()), base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		// All four states use the same anchor code and origin-based context; they differ only in
		// the state value passed to the renderer.
		Renderer.DrawCheckBox(base.GetWidgetAnnotation().GetMouseOverAppearance().GetNormal().GetOn().GetGraphics(), context, base.GetAnchorCode(base.Anchor), Alignment2.On);
		Renderer.DrawCheckBox(base.GetWidgetAnnotation().GetMouseOverAppearance().GetNormal().GetOff().GetGraphics(), context, base.GetAnchorCode(base.Anchor), Alignment2.Off);
		Renderer.DrawCheckBox(base.GetWidgetAnnotation().GetMouseOverAppearance().GetDown().GetOn().GetGraphics(), context, base.GetAnchorCode(base.Anchor), Alignment2.DownOn);
		Renderer.DrawCheckBox(base.GetWidgetAnnotation().GetMouseOverAppearance().GetDown().GetOff().GetGraphics(), context, base.GetAnchorCode(base.Anchor), Alignment2.DownOff);
	}
	internal override void Refresh()
	{
		// ShapeBase.Refresh runs first, creating the drawables and calling ApplyLayout, so the
		// state chosen below names an appearance that is already painted.
		base.Refresh();
		if (base.GetForm() != null && !base.GetForm().GetNeedAppearances())
		{
			if (!this.IsEnabled)
			{
				base.GetWidgetAnnotation().SetAppearanceState("Off");
				return;
			}
			base.GetWidgetAnnotation().SetAppearanceState("Yes");
		}
	}
	public bool IsEnabled
	{
		get
		{
			return this.enabled;
		}
		set
		{
			if (this.enabled != value)
			{
				this.enabled = value;
				// A checked box stores V as the name Yes, matching the appearance state Refresh
				// picks, while an unchecked box removes V.
				if (this.enabled)
				{
					base.Dictionary.SetName("V", "Yes");
					return;
				}
				base.Dictionary.Remove("V");
			}
		}
	}
}
