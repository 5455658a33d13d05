/*
 * Renders a choice field as a single box showing the selected item's text, either by reusing an
 * existing normal appearance or by painting a fresh template. Draw paints onto the page,
 * PaintShape paints only the inset frame into a supplied drawable, and IsCentered keeps its bool
 * and the flag DocumentFlags.g in step.
 */
using System.Drawing;

internal class CenteredShape : ChoiceField
{
	private bool centered;
	internal CenteredShape()
	{
	}
	public CenteredShape(Page page, string name) : base(page, name)
	{
	}
	internal override void Draw()
	{
		base.Draw();
		if (base.GetWidgetAnnotation().GetNormalAppearance() != null)
		{
			base.Page.GetGraphics().DrawTemplate(base.GetAppearance().GetTemplate(), base.GetAppearanceBounds());
			return;
		}
		// Bounds are moved to the origin so drawing happens in the template's own space; for
		// example, bounds at (100,200) sized 80x20 are drawn at (0,0), and the template is then
		// placed back at (100,200).
		global::System.Drawing.RectangleF rectangleF = base.GetBounds();
		rectangleF.Location = PointF.Empty;
		Font font = base.GetFont();
		if (font == null)
		{
			font = Document.GetDefaultFont();
		}
		DrawContext context = new DrawContext(rectangleF, base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Drawable drawable = new Drawable(rectangleF.Size);
		string text = string.Empty;
		// An index of -1 means nothing is selected, so the box shows empty text.
		if (base.GetSelectedIndex() != -1)
		{
			text = base.GetSelectedItem().GetText();
		}
		Renderer.DrawInset(drawable.GetGraphics(), context);
		drawable.GetGraphics().DrawString(text, font, base.GetForeColor(), rectangleF, base.GetTextFormat());
		base.Page.GetGraphics().DrawTemplate(drawable, base.GetBounds().Location, rectangleF.Size);
	}
	protected override void PaintShape(Drawable drawable)
	{
		base.PaintShape(drawable);
		DrawContext context = new DrawContext(new RectangleF(PointF.Empty, base.GetSize()), base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Renderer.DrawInset(drawable.GetGraphics(), context);
	}
	protected override void Initialize()
	{
		base.Initialize();
		base.SetFieldFlags(base.GetFieldFlags() | DocumentFlags.b);
	}
	public bool IsCentered
	{
		get
		{
			return this.centered;
		}
		set
		{
			if (this.centered != value)
			{
				this.centered = value;
				if (this.centered)
				{
					base.SetFieldFlags(base.GetFieldFlags() | DocumentFlags.g);
					return;
				}
				base.SetFieldFlags(base.GetFieldFlags() & ~DocumentFlags.g);
			}
		}
	}
}
