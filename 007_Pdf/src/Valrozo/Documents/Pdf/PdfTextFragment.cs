using System;
using System.Drawing;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// Represents fragment of text in PDF document.
	/// </summary>
	public class PdfTextFragment : PdfFragment
	{
		/// <summary>
		/// Pen and brush stay null unless a constructor or property sets them. GetPen and GetBrush
		/// then pass null to the render context.
		/// </summary>
		private PdfBrush m_brush;
		private PdfPen m_pen;
		private PdfFont m_font;
		private string m_text;
		/// <summary>
		/// Holds alignment, spacing, indent, clipping and direction settings. The public properties
		/// below read and write it directly, and LayoutFragment hands it to the render context.
		/// </summary>
		private StringFormat m_impl;

		public PdfTextFragment()
		{
			m_text = "";
			m_font = new PdfFont(PdfFontFamily.DefaultFont);
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Constructor taking the fragment's text.
		/// </summary>
		/// <param name="text">A fragment's text.</param>
		public PdfTextFragment(string text)
		{
			if (text == null) throw new ArgumentNullException("text");
			m_text = text;
			m_font = new PdfFont(PdfFontFamily.DefaultFont);
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Constructor taking text and font as arguments.
		/// </summary>
		/// <param name="text">A fragment's text.</param>
		/// <param name="font">The font the text fragment will be drawn with.</param>
		public PdfTextFragment(string text, PdfFont font)
		{
			if (text == null) throw new ArgumentNullException("text");
			m_text = text;
			m_font = font;
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Constructor taking a fragment's text, font and pen as arguments.
		/// </summary>
		/// <param name="text">A fragment's text.</param>
		/// <param name="font">The font the text fragment will be drawn with.</param>
		/// <param name="pen">The pen that will be used to draw a contour of text fragment glyphs.</param>
		public PdfTextFragment(string text, System.Drawing.Font font, System.Drawing.Pen pen)
		{
			if (text == null) throw new ArgumentNullException("text");
			if (font == null) throw new System.ArgumentNullException("font");
			if (pen == null) throw new System.ArgumentNullException("pen");
			m_text = text;
			m_font = new PdfFont(font, false);
			// The System.Drawing pen is converted to a PdfPen, because GetPen later needs its
			// GetImpl result.
			PenConverter2 converter = new PenConverter2();
			m_pen = (PdfPen)converter.ConvertFrom(pen);
			m_impl = new StringFormat();
		}

		public PdfTextFragment(string text, System.Drawing.Font font)
		{
			if (text == null) throw new ArgumentNullException("text");
			if (font == null) throw new ArgumentNullException("font");
			m_text = text;
			m_font = new PdfFont(font);
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Constructor taking a fragment's text, font and pen as arguments.
		/// </summary>
		/// <param name="text">A fragment's text.</param>
		/// <param name="font">The font the text fragment will be drawn with.</param>
		/// <param name="pen">The pen that will be used to draw a contour of text fragment glyphs.</param>
		public PdfTextFragment(string text, PdfFont font, PdfPen pen)
		{
			if (text == null) throw new ArgumentNullException("text");
			if (font == null) throw new ArgumentNullException("font");
			if (pen == null) throw new System.ArgumentNullException("pen");
			m_text = text;
			m_font = font;
			m_pen = pen;
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Constructor taking a fragment's text, font and brush as arguments.
		/// </summary>
		/// <param name="text">A fragment's text.</param>
		/// <param name="font">The font the text fragment will be drawn with.</param>
		/// <param name="brush">The brush to fill the text fragment glyphs with.</param>
		public PdfTextFragment(string text, PdfFont font, PdfBrush brush)
		{
			if (text == null) throw new ArgumentNullException("text");
			if (font == null) throw new ArgumentNullException("font");
			if (brush == null) throw new System.ArgumentNullException("brush");
			m_text = text;
			m_font = font;
			m_brush = brush;
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Constructor taking a fragment's text, font, pen and brush as arguments.
		/// </summary>
		/// <param name="text">A fragment's text.</param>
		/// <param name="font">The font the text fragment will be drawn with.</param>
		/// <param name="pen">The pen that will be used to draw a contour of text fragment glyphs.</param>
		/// <param name="brush">The brush to fill the text fragment glyphs with.</param>
		public PdfTextFragment(string text, PdfFont font, PdfPen pen, PdfBrush brush)
		{
			if (text == null) throw new ArgumentNullException("text");
			if (font == null) throw new ArgumentNullException("font");
			if (pen == null) throw new ArgumentNullException("pen");
			if (brush == null) throw new ArgumentNullException("brush");
			m_text = text;
			m_font = font;
			m_pen = pen;
			m_brush = brush;
			m_impl = new StringFormat();
		}

		/// <summary>
		/// Draws fragment on specified page.
		/// </summary>
		/// <param name="page">Page to draw fragment on.</param>
		/// <exception cref="PdfException">Thrown when errors occur during the operation.</exception>
		public override void Draw(PdfPage page)
		{
			if (page == null) throw new ArgumentNullException("page");
			LayoutOptions options = new LayoutOptions();
			options.Mode = OpenMode.Default;
			options.Flags = LayoutRenderFlags.None;
			// Layout starts at the page origin and spans the whole client area, with no previous
			// fragment. The layout result is not kept.
			RectangleF rect = new RectangleF(PointF.Empty, page.GetClientSize());
			RenderContext paragraph = new RenderContext(m_text, m_font.GetImpl());

			paragraph.Layout(page.GetImpl(), rect, options);
		}

		/// <summary>
		/// Picks where a fragment starts. With no previous layout it gets the whole page.
		/// </summary>
		internal RectangleF GetLayoutBounds(HostContext page, LayoutOutput previousLayout) {

			if (previousLayout == null) {
				return new RectangleF(PointF.Empty, page.Size);
			}
			float bottom = previousLayout.Bounds.Y + previousLayout.Bounds.Height;
			// The previous element left room on its line, so continue to its right with the same
			// top and height. For example, Bounds (0, 100, 200, 14) inside an OuterBounds width of
			// 500 gives (200, 100, 300, 14).
			if (previousLayout.OuterBounds.Width > previousLayout.Bounds.Width) {
				return new RectangleF(previousLayout.Bounds.X + previousLayout.Bounds.Width, previousLayout.Bounds.Y,
					previousLayout.OuterBounds.Width - previousLayout.Bounds.Width, previousLayout.Bounds.Height);
			}
			// Otherwise start a full-width strip below the previous bounds. A bottom of 114 on an
			// 800-high page gives (0, 114, width, 686).
			return new RectangleF(0, bottom, page.Size.Width, page.Size.Height - bottom);
		}

		/// <summary>
		/// Calculates the appropriate text layout for text fragment.
		/// </summary>
		/// <param name="page">A PDF page to layout text fragment on.</param>
		/// <param name="previousLayout">Previous layout of some text element, or null if the text fragment is the first one being laid out.</param>
		/// <returns>Current layout of text fragment.</returns>
		internal LayoutOutput LayoutFragment(HostContext page, LayoutOutput previousLayout)
		{
			LayoutOptions options = new LayoutOptions();
			options.Mode = OpenMode.Default;
			options.Flags = LayoutRenderFlags.None;
			RenderContext paragraph = new RenderContext(m_text, m_font.GetImpl(), GetPen(), GetBrush(), m_impl);
			HostContext currentArea = page;
			// The start rectangle is measured on the given page, before currentArea switches to
			// the area where the previous layout ended.
			RectangleF next = GetLayoutBounds(currentArea, previousLayout);
			if (previousLayout != null)
				currentArea = previousLayout.Owner;

			// When layout moves on to a page other than currentArea, the fragment restarts at that
			// page's origin with its full size.
			paragraph.LayoutChanged += new DrawEventHandler(delegate (object sender, RegionBase e) {
				if (!object.ReferenceEquals(currentArea, e.Page))
					e.Bounds = GetLayoutBounds(e.Page, null);
			});

			bool lineWrapped = false;
			// Only the first line break gets special handling, which lineWrapped enforces. If the
			// previous element left room beside it, this fragment began to its right. Its first
			// wrap then drops to a full-width line below the previous bounds, and IsActive is
			// cleared for that break. Every later break stays active.
			paragraph.LineBreak += new LineBreakHandler(delegate (object sender, LayoutRecord e) {

				e.IsActive = true;
				if (!lineWrapped && previousLayout != null) {
					if (previousLayout.OuterBounds.Width > previousLayout.Bounds.Width) {
						float bottom = previousLayout.Bounds.Y + previousLayout.Bounds.Height;
						e.Bounds = new RectangleF(0, bottom, page.Size.Width, page.Size.Height - bottom);
						e.IsActive = false;
					}
				}
				lineWrapped = true;
			});
			return paragraph.Layout(currentArea, next, options);
		}

		internal override RectangleF CalculateCurrentPosition(HostContext page, LayoutResult previousLayout)
		{
			// Returns the rectangle that Layout would start from, without laying anything out.
			LayoutOutput layout = this.ToLayoutRegion(previousLayout);
			return this.GetLayoutBounds(page, layout);
		}

		internal LayoutOutput ToLayoutRegion(LayoutResult region)
		{
			LayoutOutput output = region as LayoutOutput;
			if (region == null)
				return null;
			// A result that is not a LayoutOutput is treated as a block filling its outer bounds.
			// Because its bounds width then equals its outer width, the next fragment starts below
			// it rather than beside it.
			if (output == null)
				output = new LayoutOutput(region.Owner, region.OuterBounds, null, region.OuterBounds);
			return output;
		}

		internal override LayoutResult Layout(HostContext page, LayoutResult previousLayout)
		{
			LayoutOutput layout = this.ToLayoutRegion(previousLayout);
			return this.LayoutFragment(page, layout);
		}

		/// <summary>
		/// Gets or sets the text alignment in relatively outer text rectangle.
		/// </summary>
		public PdfTextAlignment Alignment
		{
			// These casts rely on PdfTextAlignment and BorderSide sharing the same numeric values.
			get { return (PdfTextAlignment)m_impl.Alignment; }
			set { m_impl.Alignment = (BorderSide)value; }
		}

		/// <summary>
		/// Gets or sets char spacing coefficient.
		/// </summary>
		public float CharacterSpacing
		{
			get { return m_impl.CharacterSpacing; }
			set { m_impl.CharacterSpacing = value; }
		}

		/// <summary>
		/// Gets or sets initial indent coefficient (only for the first line).
		/// </summary>
		internal float FirstLineIndent
		{
			get { return m_impl.FirstLineIndent; }
			set { m_impl.FirstLineIndent = value; }
		}

		/// <summary>
		/// Gets or sets the height multiplier for new paragraph line from previous line.
		/// </summary>
		public float LineSpacing
		{
			get { return m_impl.LineSpacing; }
			set { m_impl.LineSpacing = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use exact height for a text fragment.
		/// </summary>
		public bool NoClip
		{
			get { return m_impl.NoClip; }
			set { m_impl.NoClip = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use right-to-left layout.
		/// </summary>
		public bool RightToLeft
		{
			get { return m_impl.RightToLeft; }
			set { m_impl.RightToLeft = value; }
		}

		/// <summary>
		/// Gets or sets word spacing coefficient.
		/// </summary>
		public float WordSpacing
		{
			get { return m_impl.WordSpacing; }
			set { m_impl.WordSpacing = value; }
		}

		private Canvas GetPen()
		{
			if (m_pen != null)
				return m_pen.GetImpl();
			return null;
		}

		private Brush2 GetBrush()
		{
			if (m_brush != null)
				return m_brush.GetImpl();
			return null;
		}

		/// <summary>
		/// Gets or sets a pen to draw a contour of text fragment glyphs.
		/// </summary>
		public PdfPen Pen
		{
			get { return m_pen; }
			set { m_pen = value; }
		}

		/// <summary>
		/// Gets or sets a brush to fill a text fragment glyphs.
		/// </summary>
		public PdfBrush Brush
		{
			get { return m_brush; }
			set { m_brush = value; }
		}

		/// <summary>
		/// Gets or sets the fragment's text.
		/// </summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}
	}

	/// <summary>
	/// Represents collection of PDF fragments (usually attached to some PDF element).
	/// </summary>
	public class PdfFragmentCollection : System.Collections.Generic.List<PdfFragment> { }
}
