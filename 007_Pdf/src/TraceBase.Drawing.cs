using System.Drawing;

/// <summary>
/// The drawing of the signature field (SignalShape): flattening, painting and the rotation of its
/// widget.
/// </summary>
internal abstract partial class TraceBase
{
    /// <summary>
    /// Flattening draws the field onto its page.
    /// </summary>
    public override void Flatten()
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

    /// <summary>
    /// The rotation of the widget: its characteristics keep none (/R), so it is drawn unturned.
    /// </summary>
    public int @as() { return 0; }
}
