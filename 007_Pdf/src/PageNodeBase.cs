/// <summary>
/// Produces page-number text elements for PDF pages. PageNodeBase casts the context's current page
/// to a loaded page or a host block. LabelCacheBase renders each context's text into a cached
/// drawable and stamps it onto the page. PageNumberFormatter and its PageReferenceFormatter
/// subclass derive the label from a page's one-based position in its document's page list.
/// PageReferenceFormatter labels a page fixed through its properties rather than the page being
/// drawn.
/// </summary>
internal abstract class PageNodeBase : TextElement
    {
        #region Constructors
        public PageNodeBase() { }
        public PageNodeBase(Font font) : base(font) { }
        public PageNodeBase(Font font, Brush2 brush) : base(font, brush) { }
        public PageNodeBase(Font font, System.Drawing.RectangleF bounds) : base(font, bounds) { }
        #endregion
        #region Methods
        /// <summary>
        /// Casts with as, so a current page of another type, or none at all, ends in
        /// ArgumentNullException rather than an InvalidCastException. Callers test the type first
        /// when they need a fallback.
        /// </summary>
        internal static LoadedPage GetPage(PageContext2 context)
        {
            LoadedPage page = context.GetCurrentPage() as LoadedPage;
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            return page;
        }
        /// <summary>
        /// Follows the same pattern as GetPage but for a HostContext, throwing
        /// ArgumentNullException when the current page is not one.
        /// </summary>
        internal static HostContext GetPageBlock(PageContext2 context)
        {
            HostContext page = context.GetCurrentPage() as HostContext;
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            return page;
        }
        #endregion
    }
internal abstract class LabelCacheBase : PageNodeBase
    {
        #region Fields
        /// <summary>
        /// Holds one rendered drawable and the text it was drawn with for each page context, so a
        /// context seen again reuses its drawable instead of building a new one.
        /// </summary>
        private System.Collections.Generic.Dictionary<PageContext2, CachedEntry> cache;
        #endregion
        #region Constructors
        public LabelCacheBase() { cache = new System.Collections.Generic.Dictionary<PageContext2, CachedEntry>(); }
        public LabelCacheBase(Font font) : base(font) { cache = new System.Collections.Generic.Dictionary<PageContext2, CachedEntry>(); }
        public LabelCacheBase(Font font, Brush2 brush) : base(font, brush) { cache = new System.Collections.Generic.Dictionary<PageContext2, CachedEntry>(); }
        public LabelCacheBase(Font font, System.Drawing.RectangleF bounds) : base(font, bounds) { cache = new System.Collections.Generic.Dictionary<PageContext2, CachedEntry>(); }
        #endregion
        #region Methods
        protected internal override void UpdateTextSize(PageContext2 context, System.Drawing.PointF location, float scaleX, float scaleY)
        {
            // The base work runs before the text is read and measured below.
            base.UpdateTextSize(context, location, scaleX, scaleY);

            string text = GetText(context);
            // A context already in the cache is only redrawn when its text differs from the text
            // stored in its entry.
            if (cache.ContainsKey(context))
            {
                CachedEntry entry = cache[context];
                if (entry.GetText() != text)
                {
                    // Resizes the existing drawable to the current measured size and draws the new
                    // text into it from its top-left corner. The drawable is not placed on the
                    // page again here.
                    System.Drawing.SizeF size = GetMeasuredSize();
                    entry.GetDrawable().SetSize(size);
                    entry.GetDrawable().GetGraphics().DrawString(text, ResolveFont(), GetAttributes(), ResolveBrush(), new System.Drawing.RectangleF(System.Drawing.PointF.Empty, size), GetFormat());
                }
            }
            else
            {
                // On the first sight of a context, a drawable is made at the measured size, cached
                // with its text, and filled with that text before it is placed.
                Drawable drawable = new Drawable(GetMeasuredSize());
                cache[context] = new CachedEntry(drawable, text);
                drawable.GetGraphics().DrawString(text, ResolveFont(), GetAttributes(), ResolveBrush(), new System.Drawing.RectangleF(System.Drawing.PointF.Empty, GetMeasuredSize()), GetFormat());

                // The placement offsets the element's own location by the passed location. For
                // example, a location of (10, 20) plus an element location of (5, 5) gives (15,
                // 25).
                System.Drawing.PointF position = new System.Drawing.PointF(location.X + GetLocation().X, location.Y + GetLocation().Y);
                // The drawn size scales the drawable by scaleX and scaleY, so a 100 by 12 drawable
                // at scales 2 and 1 is drawn at 200 by 12.
                context.DrawTemplate(drawable, position, new System.Drawing.SizeF(drawable.GetWidth() * scaleX, drawable.GetHeight() * scaleY));
            }
        }
        #endregion
    }
internal class ConformanceLevelException : InvalidContentException
    {
        #region Constants
        private const string DefaultMessage = "PDF Conformance-level exception.";
        #endregion
        #region Constructors
        /// <summary>
        /// The parameterless and inner-exception constructors fall back to the fixed default
        /// message.
        /// </summary>
        public ConformanceLevelException() : this(DefaultMessage) { }
        public ConformanceLevelException(System.Exception innerException) : this(DefaultMessage, innerException) { }
        public ConformanceLevelException(string message) : base(message) { }
        public ConformanceLevelException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
        #endregion
    }
internal class PageNumberFormatter : LabelFormatterBase
    {
        public PageNumberFormatter() { }
        public PageNumberFormatter(Font font) : base(font) { }
        public PageNumberFormatter(Font font, Brush2 brush) : base(font, brush) { }
        public PageNumberFormatter(Font font, System.Drawing.RectangleF bounds) : base(font, bounds) { }

        /// <summary>
        /// Chooses the label source by the runtime type of the current page. Any other page type
        /// yields null.
        /// </summary>
        protected internal override string GetLabel(PageContext2 context)
        {
            string label = null;
            if (context.GetCurrentPage() is HostContext)
            {
                HostContext block = PageNodeBase.GetPageBlock(context);
                // For a host block whose owner's document is a PdfDocument, the label comes from
                // scanning that document's pages rather than from GetBlockLabel.
                if (block.GetOwner().Document is PdfDocument)
                {
                    PdfDocument document = block.GetOwner().Document as PdfDocument;
                    int count = (block.GetOwner().Document as PdfDocument).GetPages().GetCount();
                    for (int index = 0; index < count; index++)
                    {
                        if (document.GetPages().GetItem(index) is HostContext) 
                        {
                            HostContext candidate = document.GetPages().GetItem(index) as HostContext;
                            // Pages match by their dictionaries, not by reference. Every page is
                            // scanned and the last match wins, giving its index plus one as plain
                            // digits without the number style, or null if nothing matches.
                            if (candidate.GetDictionary().Equals(context.GetCurrentPage().GetDictionary()))
                            {
                                label = (index + 1).ToString();
                            }
                        }
                    }
                    return label;
                }
                // Owners whose document is not a PdfDocument fall back to the block's position in
                // its owner document's page list.
                return GetBlockLabel(block);
            }
            else if (context.GetCurrentPage() is LoadedPage)
            {
                LoadedPage page = PageNodeBase.GetPage(context);
                label = GetPageLabel(page);
            }
            return label;
        }
        protected string GetBlockLabel(HostContext block)
        {
            // The position is one-based: the block at index 2 becomes 3, which NumberFormatter
            // then renders in the configured number style.
            int number = block.GetOwnerDocument().Pages.IndexOf(block) + 1;
            return NumberFormatter.Format(number, GetNumberStyle());
        }
        protected string GetPageLabel(LoadedPage page)
        {
            // The page's document is cast to PdfDocument and its page list searched for the page,
            // so index 0 gives the label 1.
            PdfDocument document = page.GetDocument() as PdfDocument;
            int number = document.GetPages().IndexOf(page) + 1;
            return NumberFormatter.Format(number, GetNumberStyle());
        }
    }
internal class PageReferenceFormatter : PageNumberFormatter
    {
        private LoadedPage page;
        private HostContext pageBlock;
        public PageReferenceFormatter() { }
        public PageReferenceFormatter(Font font) : base(font) { }
        public PageReferenceFormatter(Font font, Brush2 brush) : base(font, brush) { }
        public PageReferenceFormatter(Font font, System.Drawing.RectangleF bounds) : base(font, bounds) { }
        protected internal override string GetLabel(PageContext2 context)
        {
            // A set Page takes precedence, and PageBlock is only used while Page is unassigned.
            // The context is ignored, so the label names the referenced page wherever it is drawn.
            if (page != null) { return GetPageLabel(page); }
            return GetBlockLabel(pageBlock);
        }
        public LoadedPage Page
        {
            get { return page; }
            set
            {
                // Null is rejected, so once set, Page cannot be cleared back to null.
                if (value == null)
                {
                    throw new System.ArgumentNullException("Page");
                }
                page = value;
            }
        }
        public HostContext PageBlock
        {
            get { return pageBlock; }
            set
            {
                // Null is rejected here as well, so PageBlock cannot be cleared once assigned.
                if (value == null)
                {
                    throw new System.ArgumentNullException("Page");
                }
                pageBlock = value;
            }
        }
    }
