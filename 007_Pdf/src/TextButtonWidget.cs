/*
 * Push-button field that shows a text label. The constructor centres the text and uses the field
 * name as the initial caption, while Text starts empty. Draw and PaintShape render the label for
 * the normal look, and PaintBorder renders it inset. Refresh draws a down appearance through
 * DrawBorder only when none exists yet. BuildMenuTree attaches a named Print action to the first
 * child widget.
 */
using System;
using System.Drawing;

internal class TextButtonWidget : FormField
{
	private string text;
	internal TextButtonWidget()
	{
		this.text = string.Empty;
	}
	public TextButtonWidget(Page page, string name) : base(page, name)
	{
		this.text = string.Empty;
		base.GetTextFormat().SetAlignment(BorderSide.Center);
		base.GetWidgetAnnotation().GetMarkup().SetCaption(name);
		base.GetWidgetAnnotation().SetQuadding(BorderSide.Center);
	}
	public void BuildMenuTree()
	{
		// Builds a Named action whose name is Print and stores it as the A entry of the first
		// widget in Kids. This needs a Kids array whose first entry references a dictionary;
		// otherwise the casts give null and the call fails.
		PdfDictionary action = new PdfDictionary();
		action.Set("N", new PdfName("Print"));
		action.Set("S", new PdfName("Named"));
		PdfArray kids = base.Dictionary.Get("Kids") as PdfArray;
		PdfReference reference = kids.Get(0) as PdfReference;
		PdfDictionary widget = reference.Target() as PdfDictionary;
		widget.Set("A", action);
	}
	internal override void Draw()
	{
		base.Draw();
		if (base.GetWidgetAnnotation().GetNormalAppearance() != null)
		{
			base.Page.GetGraphics().DrawTemplate(base.GetAppearance().GetTemplate(), base.GetAppearanceBounds());
			return;
		}
		// Draw reaches this path only when no normal appearance exists; the bounds are shifted to
		// the origin for the template and then placed back at their real location.
		global::System.Drawing.RectangleF rectangleF = base.GetBounds();
		rectangleF.Location = PointF.Empty;
		Font font = base.GetFont();
		if (font == null)
		{
			font = Document.GetDefaultFont();
		}
		DrawContext context = new DrawContext(rectangleF, base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Drawable drawable = new Drawable(rectangleF.Size);
		Renderer.DrawLabel(drawable.GetGraphics(), context, this.Text, font, base.GetTextFormat());
		base.Page.GetGraphics().DrawTemplate(drawable, base.GetBounds().Location, rectangleF.Size);
	}
	protected override void PaintShape(Drawable drawable)
	{
		base.PaintShape(drawable);
		DrawContext context = new DrawContext(new RectangleF(PointF.Empty, base.GetSize()), base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Renderer.DrawLabel(drawable.GetGraphics(), context, this.Text, base.GetAppearanceFont(), base.GetTextFormat());
	}
	protected override void PaintBorder(Drawable drawable)
	{
		DrawContext context = new DrawContext(new RectangleF(PointF.Empty, base.GetSize()), base.GetBackgroundColor(), base.GetForeColor(), base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.GetRotation());
		Renderer.DrawInsetText(drawable.GetGraphics(), context, this.Text, base.GetAppearanceFont(), base.GetTextFormat());
	}
	protected override void Initialize()
	{
		base.Initialize();
		base.Dictionary.Set("FT", new PdfName("Btn"));
		base.SetBackgroundColor(new RgbColor(byte.MaxValue, 211, 211, 211));
		base.SetFieldFlags(base.GetFieldFlags() | DocumentFlags.n);
	}
	internal override void Refresh()
	{
		base.Refresh();
		// The down appearance is built only once, because a later Refresh finds the existing down
		// stream and skips redrawing it.
		if (base.GetForm() != null && !base.GetForm().GetNeedAppearances() && base.GetWidgetAnnotation().GetNormalAppearanceStream().GetExistingDown() == null)
		{
			base.DrawBorder(base.GetWidgetAnnotation().GetNormalAppearanceStream().Down);
		}
	}
	public string Text
	{
		get
		{
			return this.text;
		}
		set
		{
			// A null value is rejected, and an unchanged value leaves the caption alone.
			if (value == null)
			{
				throw new ArgumentNullException("Text");
			}
			if (this.text != value)
			{
				this.text = value;
				base.GetWidgetAnnotation().GetMarkup().SetCaption(this.text);
			}
		}
	}
}
