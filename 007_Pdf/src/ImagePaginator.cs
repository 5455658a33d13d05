/*
 * Lays out a sequence of images onto pages, sending metafiles and bitmaps to separate layout
 * helpers. The constructor stores the images, page-break heights and annotations. Layout first
 * splits any break taller than the page into page-sized pieces. It then places each image either
 * below the previous one, on the page that earlier result belongs to, or at the default position.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

internal class ImagePaginator : IDisposable
{
    private ArrayList annotations;
    private Image[] images;
    private ArrayList pageBreaks;
    public ImagePaginator(Image[] images, ArrayList pageBreaks, ArrayList annotations) { this.images = images; this.annotations = annotations; this.pageBreaks = pageBreaks; }
    /// <summary>
    /// Only the top-left corner of bounds is used here, so its width and height have no effect.
    /// </summary>
    private LayoutResult LayoutBitmap(Bitmap bitmap, Page page, RectangleF bounds, LayoutOptions options) { BitmapLayout layout = new BitmapLayout((Image)bitmap); options = options == null ? new LayoutOptions() : options; return layout.LayoutAt(page, bounds.Location, options); }
    /// <summary>
    /// Each page break must be a boxed float for CopyTo into the float array, and a null list gives
    /// no breaks.
    /// </summary>
    private LayoutResult LayoutMetafile(Metafile metafile, Page page, RectangleF bounds, LayoutOptions options) { MetafileLayout layout = new MetafileLayout(metafile); IHeightRules rules = options is IHeightRules ? options as IHeightRules : new IHeightRules(); float[] breaks = new float[this.pageBreaks == null ? 0 : this.pageBreaks.Count]; if (this.pageBreaks != null) this.pageBreaks.CopyTo(breaks); layout.SetItems(this.annotations); return layout.Layout(page, bounds, breaks, rules); }
    /// <summary>
    /// Splitting runs only with two or more breaks: with page height 800, a break of 1900 becomes
    /// 800, 800 and 300. An image is stacked at y equal to the previous outer height only when that
    /// height fits the page.
    /// </summary>
    public void Layout(Page page, LayoutOptions options) { if (page == null) throw new LayoutException("Page cannot be null."); if (this.images == null) throw new LayoutException("Image cannot be null."); options = options == null ? new LayoutOptions() : options; if (this.pageBreaks != null && this.pageBreaks.Count > 1) { ArrayList breaks = new ArrayList(); SizeF pageSize = page.GetSize(); float pageHeight = pageSize.Height; for (int i = 0; i < this.pageBreaks.Count; i++) { if ((float)this.pageBreaks[i] <= pageHeight) { breaks.Add(this.pageBreaks[i]); } else if ((float)this.pageBreaks[i] > pageHeight) { breaks.Add(pageHeight); float remaining = (float)this.pageBreaks[i] - pageHeight; do { if (remaining > pageHeight) breaks.Add(pageHeight); else breaks.Add(remaining); remaining = remaining - pageHeight; } while (remaining > 0); } } this.pageBreaks = breaks; } LayoutResult result = null; foreach (Image image in this.images) { if (result != null) { RectangleF resultBounds = result.OuterBounds; SizeF resultSize = resultBounds.Size; if (resultSize.Height <= page.GetSize().Height) { page = result.Owner; result = image is Metafile ? this.LayoutMetafile((Metafile)image, page, new RectangleF(0, result.OuterBounds.Size.Height, page.GetSize().Width, 0), options) : this.LayoutBitmap((Bitmap)image, page, new RectangleF(0, result.OuterBounds.Size.Height, page.GetSize().Width, 0), options); continue; } } if (image is Metafile) result = this.LayoutMetafile((Metafile)image, page, RectangleF.Empty, options); else result = this.LayoutBitmap((Bitmap)image, page, RectangleF.Empty, options); } }
    /// <summary>
    /// Annotations are kept, and later calls to Layout then throw LayoutException because images is
    /// null.
    /// </summary>
    void IDisposable.Dispose() { this.images = null; this.pageBreaks = null; }
    internal ArrayList Annotations { get { return this.annotations; } }
    internal Image[] Images { get { return this.images; } }
    internal ArrayList PageBreaks { get { return this.pageBreaks; } }
    public Image FirstImage { get { return this.images[0]; } }
}
