/*
 * Renders a choice field as a list of its options, with the selected index passed to the renderer,
 * either onto the page in Draw or into a supplied drawable in PaintShape. An existing normal
 * appearance short-circuits Draw. IsOutlined mirrors its bool into the field flags.
 */
using System.Drawing;

internal class OutlinedShape : ChoiceField
{
	private bool outlined;
	public OutlinedShape(Page page, string name) : base(page, name)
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
		// Zeroing the location keeps drawing in template coordinates, and the finished template is
		// placed at the real bounds location.
		global::System.Drawing.RectangleF rectangleF = base.GetBounds();
		rectangleF.Location = PointF.Empty;
		Font font = base.GetFont();
		if (font == null)
		{
			font = Document.GetDefaultFont();
		}
		DrawContext context = new DrawContext(rectangleF, base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Drawable drawable = new Drawable(rectangleF.Size);
		Renderer.DrawItemList(drawable.GetGraphics(), context, base.GetOptions(), base.GetSelectedIndex(), font, base.GetTextFormat());
		base.Page.GetGraphics().DrawTemplate(drawable, base.GetBounds().Location, rectangleF.Size);
	}
	protected override void PaintShape(Drawable drawable)
	{
		base.PaintShape(drawable);
		DrawContext context = new DrawContext(new RectangleF(PointF.Empty, base.GetSize()), base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Font font = base.GetFont();
		// Unlike Draw, which falls back to the document's default font, this path builds its own
		// 12-point font.
		if (font == null)
		{
			font = new FontStyle(BlendMode.TimesRoman, 12f);
		}
		Renderer.DrawItemList(drawable.GetGraphics(), context, base.GetOptions(), base.GetSelectedIndex(), font, base.GetTextFormat());
	}
	protected override void Initialize()
	{
		base.Initialize();
	}
	public bool IsOutlined
	{
		get
		{
			return this.outlined;
		}
		set
		{
			// The flags change only when the value actually changes, so repeated sets with the
			// same value leave them alone.
			if (this.outlined != value)
			{
				this.outlined = value;
				if (this.outlined)
				{
					base.SetFieldFlags(base.GetFieldFlags() | DocumentFlags.j);
					return;
				}
				base.SetFieldFlags(base.GetFieldFlags() - 2097152);
			}
		}
	}
}
