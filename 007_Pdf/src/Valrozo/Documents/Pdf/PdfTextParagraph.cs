using System;
using System.Drawing;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// Represents text paragraph.
	/// </summary>
	public class PdfTextParagraph : PdfParagraph {
		private PdfFragmentCollection m_fragments;

		/// <summary>
		/// Initializes a new instance of <b>PdfTextParagraph</b> class;
		/// </summary>
		public PdfTextParagraph()
		{
			m_fragments = new PdfFragmentCollection();
		}

		/// <summary>
		/// Gets the text fragments in this paragraph.
		/// </summary>
		public PdfFragmentCollection Fragments
		{
			get { return m_fragments; }
		}

		/// <summary>
		/// Lays out the paragraph fragments on the specified page.
		/// </summary>
		/// <param name="page">A PDF page to layout the paragraph contents on.</param>
		public override void Draw(PdfPage page)
		{
			if (page == null) throw new ArgumentNullException("page");

			LayoutOutput info = null;

			// Each fragment starts where the previous one ended. The first gets null and so starts
			// at the page origin.
			foreach (PdfFragment fragment in m_fragments)
			{
				info = this.ToLayoutRegion(fragment.Layout(page.GetImpl(), info));
			}
		}

		/// <summary>
		/// Calculates the initial layout for text fragment using the outer text rectangle.
		/// </summary>
		/// <param name="page">The PDF page to layout the text fragment on.</param>
		/// <param name="previousLayout">Previous layout of some text element, or null if the text fragment is the first one being laid out.</param>
		private RectangleF GetLayoutBounds(HostContext page, LayoutOutput previousLayout)
		{
			RectangleF newRect = Rectangle.Empty;
			if (previousLayout == null) {
				newRect = new RectangleF(PointF.Empty, page.Size);
			}
			else {
				float layoutHeight = previousLayout.Bounds.Height;
				float layoutY = previousLayout.Bounds.Y + layoutHeight;
				newRect = new RectangleF(0, layoutY, page.Root.Size.Width, page.Size.Height - layoutY);
			}
			return newRect;
		}

		internal override LayoutResult Layout(HostContext page, LayoutResult previousLayout)
		{
			LayoutOutput old = this.ToLayoutRegion(previousLayout);
			return this.LayoutFragments(page, old);
		}

		internal LayoutOutput ToLayoutRegion(LayoutResult region)
		{
			LayoutOutput output = region as LayoutOutput;
			if (region == null) return null;

			if (output == null) {
				// A result that is not a LayoutOutput becomes a block whose outer bounds count as
				// fully occupied.
				output = new LayoutOutput(region.Owner, region.OuterBounds, null, region.OuterBounds);
			}

			return output;
		}

		internal LayoutOutput LayoutFragments(HostContext page, LayoutOutput previousLayout)
		{
			HostContext newPage = page;
			this.GetLayoutBounds(newPage, previousLayout);
			if (previousLayout != null && previousLayout.Owner != null) {
				newPage = previousLayout.Owner;
			}
			// Widening Bounds to the full outer width leaves no room beside the previous element.
			// The first fragment therefore starts on a new line below it. For example, a Bounds
			// width of 200 inside an outer width of 500 becomes 500.
			if (previousLayout != null) {
				previousLayout = new LayoutOutput(previousLayout.Owner, previousLayout.OuterBounds,
													   previousLayout.Previous, new RectangleF(previousLayout.Bounds.X,
													   previousLayout.Bounds.Y, previousLayout.OuterBounds.Width, previousLayout.Bounds.Height));
			}
			// Returns the last fragment's layout. With no fragments, the widened previous layout,
			// or null, is returned.
			foreach (PdfFragment fragment in m_fragments)
			{
				previousLayout = this.ToLayoutRegion(fragment.Layout(newPage, previousLayout));
			}
			return previousLayout;
		}
	}
}
