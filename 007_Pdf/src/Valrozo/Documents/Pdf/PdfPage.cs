/*
 * Wraps a Page implementation and exposes its size, graphics, annotations and layers. The bounds
 * queries and GetImpl go through HostContext and so need the wrapped page to be a HostContext.
 */
using System.Drawing;
namespace Valrozo.Documents.Pdf
{
	public class PdfPage
	{
		private Page impl;
		private PdfGraphics graphics;
		private PdfAnnotationCollection annotations;
		private PdfLayerCollection layers;
		/// <summary>
		/// A page made this way has no graphics wrapper, so Graphics returns null.
		/// </summary>
		public PdfPage()
		{
            this.impl = new HostContext();
		}
		internal  PdfPage(Page page) : this(page, true)
		{
		}
		/// <summary>
		/// With createGraphics false, the Graphics property stays null.
		/// </summary>
		internal  PdfPage(Page page, bool createGraphics)
		{
            this.impl = page;
			if (createGraphics)
			{
				this.graphics = new PdfGraphics(page.GetGraphics());
			}
		}
		public SizeF GetClientSize()
		{
            // A HostContext page asks its owner for content bounds with false as the second
            // argument; any other Page reports its own size.
            HostContext context = this.impl as HostContext;
			if (context != null)
			{
				return context.GetOwner().GetContentBounds(context, false).Size;
			}
			return this.impl.GetSize();
		}
		/// <summary>
		/// The three bounds methods cast impl to HostContext and throw InvalidCastException for any
		/// other Page; GetBounds() and GetBoundsFromImpl both pass true.
		/// </summary>
		internal  RectangleF GetBounds()
		{
			return ((HostContext)this.impl).GetOwner().GetContentBounds((HostContext)this.impl, true);
		}
		internal  RectangleF GetBounds(bool fullPage)
		{
			return ((HostContext)this.impl).GetOwner().GetContentBounds((HostContext)this.impl, fullPage);
		}
		internal  RectangleF GetBoundsFromImpl()
		{
			return ((HostContext)this.impl).GetOwner().GetContentBounds((HostContext)this.impl, true);
		}
		public PdfGraphics Graphics
		{
			get
			{
				return this.graphics;
			}
		}
		public SizeF Size
		{
			get
			{
				return this.impl.GetSize();
			}
		}
		public PdfAnnotationCollection Annotations
		{
			get
			{
				if (this.annotations == null)
				{
					this.annotations = new PdfAnnotationCollection(this.impl.GetAnnotations());
				}
				return this.annotations;
			}
		}
		public PdfLayerCollection Layers
		{
			get
			{
				if (this.layers == null)
				{
					this.layers = new PdfLayerCollection(this.impl.GetLayers());
				}
				return this.layers;
			}
		}
		/// <summary>
		/// Same cast as the bounds methods; PdfPageCollection uses it to add, insert and remove the
		/// page in the document's page list.
		/// </summary>
		internal  HostContext GetImpl()
		{
            return (HostContext)this.impl;
		}
	}
}
