/*
 * Base for form fields that own one widget annotation. BuildKids creates the widget, sets this
 * field as its parent and lists it as the single entry of the field's Kids array. The field keeps
 * derived drawing objects (a border pen, a background brush and a darkened shadow brush), and the
 * setters here rebuild them whenever the widget's colors, border style or width change. Placing
 * the widget on a page takes one of two paths. A HostContext page takes it through its Annotations
 * collection, while a LoadedPage has its Annots array read or created, the widget's P entry set
 * and the array written back. Rectangles on loaded pages are Y-flipped against the page height.
 */
using System;
using System.Drawing;

/// <summary>
/// This class represents the root class of annotations that have fields.
/// </summary>
internal abstract class FormField2 : ControlBase
{
    #region Fields (8)

    /// <summary>
    /// Amount that Darken subtracts from each color channel to make the shadow brush; for example,
    /// 200 becomes 136.
    /// </summary>
    const byte rectangleThicknessOffset = 64;

    private AnnotationActions events;
    private Drawable fill;
    private Brush2 backBrush;
    private Canvas borderPen;
    private Brush2 shadowBrush;
    /// <summary>
    /// Starts true; SetVisible only ever changes it to false.
    /// </summary>
    private bool showBorder = true;
    private WidgetAnnotation widget;

    #endregion Fields

    #region Constructors (2)

    // Internal Constructors (1) 

    internal FormField2()
    {
    }

    // Public Constructors (1) 

    /// <summary>
    /// Initializes a new instance of the <see cref="FormField2"/> class.
    /// </summary>
    public FormField2(Page page, string annotationName) : base(page, annotationName)
    {
        // Registers the widget on the page right after construction, taking the HostContext or
        // LoadedPage path of AttachToPage.
        this.AttachToPage(page, this.GetWidgetAnnotation());
    }

    #endregion Constructors

    #region Methods (10)

    // Internal Methods (5) 

    internal void AttachToPage(Page page, Annotation annotation)
    {
        HostContext host = page as HostContext;

        if (host != null)
        {
            host.Annotations.AddAnnotation(annotation);
            return;
        }

        // Any page that is not a HostContext is treated as a LoadedPage. The Annots array is
        // resolved from the page dictionary or started fresh, and the widget gets a P
        // back-reference. The array is then set on the page again, so a newly created array
        // becomes part of the page.
        LoadedPage loadedPage = page as LoadedPage;
        PdfArray array = GetAnnots(loadedPage);

        annotation.Dictionary.Set("P", new PdfReference(loadedPage));
        array.Add(new PdfReference(annotation));

        page.Dictionary.Set("Annots", array);
    }
    internal void PositionOnPage(Page page, RectangleF bbox)
    {
        if (page is LoadedPage)
        {
            // For loaded pages the Y value is flipped against the page height; with height 800, Y
            // 100 and height 50 the new Y is 800 - 150 = 650.
            PointF point = new PointF(bbox.X, page.Size.Height - bbox.Bottom);
            bbox = new RectangleF(point, bbox.Size);

            this.widget.Rectangle = bbox;
        }
    }
    /// <summary>
    /// Applies the same flip as PositionOnPage but only returns the result, so GetRect gives back
    /// the value that SetRect received. Flipping twice restores the input: Y 650 with height 50 on
    /// an 800-high page gives 800 - 700 = 100.
    /// </summary>
    internal RectangleF ConvertRect(Page page, RectangleF rect)
    {
        if (page is LoadedPage)
        {
            PointF point = new PointF(rect.X, page.Size.Height - rect.Bottom);
            rect = new RectangleF(point, rect.Size);
        }

        return rect;
    }
    internal void AddToAnnots(Page page, Annotation annotation)
    {
        HostContext host = page as HostContext;

        if (host != null)
        {
            host.Annotations.Include(annotation);
            return;
        }

        LoadedPage loadedPage = page as LoadedPage;
        PdfArray array = GetAnnots(loadedPage);

        annotation.Dictionary.Set("P", new PdfReference(loadedPage));
        // Uses Include where AttachToPage uses Add; AttachWidget goes through this path.
        array.Include(new PdfReference(annotation));

        page.Dictionary.Set("Annots", array);
    }
    /// <summary>
    /// Attaches the widget of the current field to the annotations of its page.
    /// </summary>
    internal override void AttachWidget()
    {
        this.AddToAnnots(this.Page, this.widget);
    }

    // Protected Methods (1) 

    /// <summary>
    /// Creates the widget of the field and registers it as the only kid.
    /// </summary>
    protected override void BuildKids()
    {
        // The widget must exist before UpdatePen and UpdateBrushes run, because both read its
        // border style and markup colors.
        base.BuildKids();

        this.widget = new WidgetAnnotation();
        this.widget.SetParent(this);
        this.UpdatePen();
        this.UpdateBrushes();

        PdfArray kids = new PdfArray();
        kids.Add(new PdfReference(this.widget));
        this.Dictionary.Set("Kids", new PdfArray(kids));

        this.widget.GetDefaultAppearance().SetFontName("TiRo");
    }

    // Private Methods (4) 

    private static PdfArray GetAnnots(LoadedPage page)
    {
        PdfDictionary pageDictionary = page.Dictionary;

        if (pageDictionary.ContainsKey("Annots"))
            return page.Reader.Resolve(pageDictionary.Get("Annots")) as PdfArray;

        return new PdfArray();
    }
    private static byte Darken(int component)
    {
        // Clamps at zero so the subtraction cannot wrap the byte: 30 gives 0, and 100 gives 36.
        return component - rectangleThicknessOffset >= 0 ? (byte)(component - rectangleThicknessOffset) : (byte)0;
    }
    private void UpdateBrushes()
    {
        // The back brush uses the background color as it is; the shadow brush below uses the same
        // color with each channel lowered by Darken.
        this.backBrush = new ImmutableColorBrush(this.widget.GetMarkup().GetBackgroundColor());

        RgbColor shadow = new RgbColor(this.widget.GetMarkup().GetBackgroundColor());
        shadow.R = Darken(shadow.R);
        shadow.G = Darken(shadow.G);
        shadow.B = Darken(shadow.B);

        this.shadowBrush = new ImmutableColorBrush(shadow);
    }
    private void UpdatePen()
    {
        float width = this.widget.GetBorderStyle().GetWidth();

        this.borderPen = new Canvas(this.widget.GetMarkup().GetBorderColor(), width);

        if (this.GetWidgetAnnotation().GetBorderStyle().GetStyle() == ButtonKind.Dashed)
        {
            this.borderPen.SetDashStyle(EventKind.Dash);
            // The dash length is divided by the border width: width 3 gives a pattern of 1, and
            // width 1 gives 3. This is float division, so a width of 0 yields infinity rather than
            // an exception.
            this.borderPen.SetDashPattern(new float[] { 3f / width });
        }
    }

    #endregion Methods

    #region Properties (13)

    /// <summary>
    /// Gets the <see cref="AnnotationActions"/> of the annotation.
    /// </summary>
    public AnnotationActions GetActions()
    {
        // Created on the first call, wrapping the widget's additional-actions object and stored
        // under this field's AA entry. Later calls return the same instance.
        if (this.events == null)
        {
            this.events = new AnnotationActions(this.GetWidgetAnnotation().GetAdditionalActions());
            this.Dictionary.Set("AA", this.events);
        }

        return this.events;
    }
    internal Drawable GetFieldState()
    {
        return this.fill;
    }
    internal Brush2 GetBackgroundColor()
    {
        return this.backBrush;
    }
    /// <summary>
    /// Gets the fill color of the annotation.
    /// </summary>
    public RgbColor GetWidgetRect()
    {
        return this.widget.GetMarkup().GetBackgroundColor();
    }
    /// <summary>
    /// Sets the fill color of the annotation.
    /// </summary>
    public void SetWidgetRect(RgbColor value)
    {
        this.widget.GetMarkup().SetBackgroundColor(value);
        this.UpdateBrushes();
    }
    /// <summary>
    /// Gets the color of the annotation border.
    /// </summary>
    public RgbColor GetBorderRect()
    {
        return this.widget.GetMarkup().GetBorderColor();
    }
    /// <summary>
    /// Sets the color of the annotation border.
    /// </summary>
    public void SetBorderRect(RgbColor value)
    {
        this.widget.GetMarkup().SetBorderColor(value);
        this.UpdatePen();
    }
    internal Canvas GetDashPattern()
    {
        return this.borderPen;
    }
    /// <summary>
    /// Gets the style of the annotation border.
    /// </summary>
    public ButtonKind GetBorderStyle()
    {
        return this.GetWidgetAnnotation().GetBorderStyle().GetStyle();
    }
    /// <summary>
    /// Sets the style of the annotation border.
    /// </summary>
    public void SetBorderStyle(ButtonKind value)
    {
        this.GetWidgetAnnotation().GetBorderStyle().SetStyle(value);
        this.UpdatePen();
    }
    public int GetBorderWidth()
    {
        return this.widget.GetBorderStyle().GetWidth();
    }
    public void SetBorderWidth(int value)
    {
        // The pen is rebuilt only when the width actually changes.
        if (this.widget.GetBorderStyle().GetWidth() != value)
        {
            this.widget.GetBorderStyle().SetWidth(value);
            this.UpdatePen();
        }
    }
    public virtual RectangleF GetRect()
    {
        RectangleF rect = this.widget.Rectangle;

        return this.ConvertRect(this.Page, rect);
    }
    public virtual void SetRect(RectangleF value)
    {
        // Stores the given rectangle, then overwrites it with the Y-flipped one on loaded pages.
        // The widget therefore holds the flipped form, and GetRect flips it back.
        this.widget.Rectangle = value;
        this.PositionOnPage(this.Page, value);
    }
    public Priority GetHighlight()
    {
        return this.widget.GetHighlight();
    }
    public void SetHighlight(Priority value)
    {
        this.widget.SetHighlightMode(value);
    }
    public PointF GetOffset()
    {
        return this.widget.Location;
    }
    public void SetOffset(PointF value)
    {
        this.widget.Location = value;
    }
    internal Brush2 GetBorderColor()
    {
        return this.shadowBrush;
    }
    public SizeF GetSize()
    {
        return this.widget.Size;
    }
    public void SetSize(SizeF value)
    {
        this.widget.Size = value;
    }
    public bool GetVisible()
    {
        return this.showBorder;
    }
    public void SetVisible(bool value)
    {
        // Only a change to false has any effect: it assigns Hidden as the widget's flags,
        // replacing any other flags. Passing true does nothing.
        if (this.showBorder != value && !value)
        {
            this.showBorder = value;
            this.widget.Flags = AnnotationFlags.Hidden;
        }
    }
    internal WidgetAnnotation GetWidgetAnnotation()
    {
        return this.widget;
    }

    #endregion Properties
}
