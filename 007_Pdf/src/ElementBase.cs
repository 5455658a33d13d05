/*
 * Stores an element's rectangle, layout options and host context as read/write properties with no
 * validation.
 */
using System.Drawing;

internal class ElementBase
{
    private RectangleF bounds;
    private LayoutOptions style;
    private HostContext source;
    public RectangleF Bounds { get { return this.bounds; } set { this.bounds = value; } }
    public LayoutOptions Style { get { return this.style; } set { this.style = value; } }
    public HostContext Source { get { return this.source; } set { this.source = value; } }
}
