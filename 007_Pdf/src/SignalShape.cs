/*
 * Signature field: Initialize marks it as a Sig field, Refresh stores a value built from the
 * assigned Source and its certificate, and PaintSignal adds a frame when the source asks for a
 * visible mark. ArrangeChildren copies an existing normal appearance onto the page.
 */
using System.Drawing;

internal class SignalShape : TraceBase
{
	private ISignal source;
	internal SignalShape()
	{
	}
	public SignalShape(Page page, string name) : base(page, name)
	{
	}
	internal override void ArrangeChildren()
	{
		base.ArrangeChildren();
		if (base.GetWidgetAnnotation().GetNormalAppearance() != null)
		{
			base.Page.GetGraphics().DrawTemplate(this.Geometry.GetTemplate(), base.GetRect());
		}
	}
	protected override void PaintSignal(Drawable drawable)
	{
		base.PaintSignal(drawable);
		// The signature mark is painted only when a source exists and reports true from ShowsMark().
		if (this.source != null && this.source.ShowsMark())
		{
			// No foreground color is passed here; only the background, dash, border and rotation
			// settings go to the frame.
			DrawContext context = new DrawContext(new RectangleF(PointF.Empty, base.GetSize()), base.GetBackgroundColor(), null, base.GetDashPattern(), base.GetBorderStyle(), base.GetBorderWidth(), base.GetBorderColor(), base.@as());
			Renderer.DrawFrame(drawable.GetGraphics(), context);
		}
	}
	protected override void Initialize()
	{
		base.Initialize();
		base.Dictionary.Set("FT", new PdfName("Sig"));
	}
	internal override void Refresh()
	{
		base.Refresh();
		// Without a Source, the V entry is left unchanged; each Refresh with a source replaces it
		// with a reference to a new Sampler built for the owner document.
		if (this.source != null)
		{
			IColorSpace colorSpace = new Sampler(base.Page.GetOwnerDocument(), this.source, this.source.GetCertificate());
			base.Dictionary.Set("V", new PdfReference(colorSpace));
		}
	}
	public AnnotationAppearance Geometry
	{
		get
		{
			return base.GetWidgetAnnotation().GetNormalAppearanceStream();
		}
	}
	public ISignal Source
	{
		get
		{
			return this.source;
		}
		set
		{
			this.source = value;
		}
	}
}
