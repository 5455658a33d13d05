/*
 * Holds an element's rectangle, layout options, host context and an array of column widths or
 * positions, each as a plain read/write property.
 */
using System.Drawing;

internal class ColumnElement : ElementBase
{
    private RectangleF bounds;
    private LayoutOptions style;
    private HostContext source;
    private float[] columns;
    /// <summary>
    /// These hide the base members with new, so values set through a ColumnElement reference stay
    /// separate from those read through an ElementBase reference.
    /// </summary>
    public new RectangleF Bounds { get { return this.bounds; } set { this.bounds = value; } }
    public new LayoutOptions Style { get { return this.style; } set { this.style = value; } }
    public new HostContext Source { get { return this.source; } set { this.source = value; } }
    public float[] Columns { get { return this.columns; } set { this.columns = value; } }
}
