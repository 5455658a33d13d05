/// <summary>
/// Base for page elements that draw text: subclasses supply the string through GetText, and this
/// class keeps the font, brush, format, attributes and bounds used with it. DrawAt runs the base
/// drawing and then records the element and its point in the context's text list, while Paint draws
/// nothing itself. UpdateTextSize measures only when the bounds lack a height or width, and
/// GetMeasuredSize returns the bounds size when both are non-zero, else that measured value, so
/// measuring has to run before the measured size is read.
/// </summary>
internal abstract class TextElement : PageElement {
    private System.Drawing.RectangleF bounds;
    private Brush2 brush;
    private Font font;
    private Canvas attributes;
    private StringFormat format;
    private System.Drawing.SizeF measuredSize;
    /// <summary>
    /// The context passed to UpdateTextSize is handed on here, and the returned string is what gets
    /// measured.
    /// </summary>
    protected internal abstract string GetText(PageContext2 context);
    protected TextElement() {
        bounds = System.Drawing.RectangleF.Empty;
        measuredSize = System.Drawing.SizeF.Empty;
    }
    protected TextElement(Font font) {
        bounds = System.Drawing.RectangleF.Empty;
        measuredSize = System.Drawing.SizeF.Empty;
        this.SetFont(font);
    }
    protected TextElement(Font font, Brush2 brush) {
        bounds = System.Drawing.RectangleF.Empty;
        measuredSize = System.Drawing.SizeF.Empty;
        this.SetFont(font);
        this.SetBrush(brush);
    }
    protected TextElement(Font font, System.Drawing.RectangleF bounds) {
        this.bounds = System.Drawing.RectangleF.Empty;
        measuredSize = System.Drawing.SizeF.Empty;
        this.SetFont(font);
        this.SetBounds(bounds);
    }
    public override void DrawAt(PageContext2 context, float x, float y) {
        base.DrawAt(context, x, y);
        // The point passed to DrawAt, not the bounds location, is stored with the element.
        context.GetTextElements().Add(new TextPlacement(this, new System.Drawing.PointF(x, y)));
    }
    protected override void Paint(PageContext2 context) {
    }
    protected Brush2 ResolveBrush() {
        // SetBrush rejects null, so brush is null only while no brush was ever set; then black is
        // used.
        if (brush != null) {
            return brush;
        }
        return KnownBrushes.Black;
    }
    protected Font ResolveFont() {
        // Same fallback rule as the brush: the font is null only if never set, and then the
        // document default font is used.
        if (this.font != null) {
            return this.font;
        }
        return Document.GetDefaultFont();
    }
    protected System.Drawing.SizeF GetMeasuredSize() {
        System.Drawing.RectangleF currentBounds = this.GetBounds();
        // Example: bounds 100 wide and 0 high fail this test, so the last measured size is
        // returned instead of the bounds size.
        if (currentBounds.Height != 0f) {
            if (this.GetBounds().Width != 0f) {
                return this.GetSize();
            }
        }
        return measuredSize;
    }
    protected internal virtual void UpdateTextSize(PageContext2 context, System.Drawing.PointF location, float width, float height) {
        System.Drawing.RectangleF currentBounds = this.GetBounds();
        if (currentBounds.Height == 0f || this.GetBounds().Width == 0f) {
            string text = this.GetText(context);
            // The bounds size, which has a zero side here, is passed as the layout size; location,
            // width and height are not used by this implementation.
            measuredSize = this.ResolveFont().MeasureString(text, this.GetSize(), this.GetFormat());
        }
    }
    public System.Drawing.RectangleF GetBounds() {
        return bounds;
    }
    public void SetBounds(System.Drawing.RectangleF value) {
        bounds = value;
    }
    public Brush2 GetBrush() {
        return brush;
    }
    public void SetBrush(Brush2 value) {
        if (value == null) {
            throw new System.ArgumentNullException("Brush");
        }
        brush = value;
    }
    public Font GetFont() {
        return this.font;
    }
    public void SetFont(Font value) {
        if (value == null) {
            throw new System.ArgumentNullException("Font");
        }
        this.font = value;
    }
    public System.Drawing.PointF GetLocation() {
        return bounds.Location;
    }
    public void SetLocation(System.Drawing.PointF value) {
        // bounds is a struct field, so setting Location in place changes the stored rectangle;
        // SetSize works the same way.
        bounds.Location = value;
    }
    public Canvas GetAttributes() {
        return attributes;
    }
    public void SetAttributes(Canvas value) {
        attributes = value;
    }
    public System.Drawing.SizeF GetSize() {
        return bounds.Size;
    }
    public void SetSize(System.Drawing.SizeF value) {
        bounds.Size = value;
    }
    public StringFormat GetFormat() {
        return format;
    }
    public void SetFormat(StringFormat value) {
        format = value;
    }
}
