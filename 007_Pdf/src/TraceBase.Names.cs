using System.Drawing;

/// <summary>
/// FormField2 under the names the signature field (SignalShape) calls it by, a renaming pass of its
/// own; each member stands for a member of FormField2.
/// </summary>
internal abstract partial class TraceBase
{
    /// <summary>
    /// Flattening draws the field onto its page.
    /// </summary>
    public override void a()
    {
        ArrangeChildren();
    }

    /// <summary>
    /// Draws the field onto its page.
    /// </summary>
    internal virtual void ArrangeChildren() {}

    /// <summary>
    /// Paints the normal appearance.
    /// </summary>
    protected virtual void PaintSignal(Drawable drawable) {}

    public WidgetAnnotation u() { return GetWidgetAnnotation(); }

    public RectangleF j() { return GetRect(); }

    public SizeF t() { return GetSize(); }

    public Brush2 k() { return GetBackgroundColor(); }

    public Canvas e() { return GetDashPattern(); }

    public ButtonKind n() { return GetBorderStyle(); }

    public int p() { return GetBorderWidth(); }

    public Brush2 o() { return GetBorderColor(); }

    /// <summary>
    /// The rotation of the widget: its characteristics keep none (/R), so it is drawn unturned.
    /// </summary>
    public int @as() { return 0; }
}
