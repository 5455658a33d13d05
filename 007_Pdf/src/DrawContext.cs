/*
 * Holds the settings one drawing pass carries: target bounds, the current, parent and source
 * regions, the canvas, an anchor kind, a zoom factor and an order value. Each field is read and
 * written through a plain property with no checks, so callers may change any value after
 * construction.
 */
using System.Drawing;

internal class DrawContext
{
    private Brush2 region;
    private Canvas canvas;
    private ButtonKind anchor;
    /// <summary>
    /// Set to 1 in both constructors, so a context made with the parameterless constructor scales
    /// by 1 and not by 0.
    /// </summary>
    private int zoom;
    /// <summary>
    /// Starts as RectangleF.Empty, which has zero position and zero size, until a caller supplies
    /// bounds.
    /// </summary>
    private RectangleF bounds;
    private Brush2 parentRegion;
    private int order;
    private Brush2 sourceRegion;

    public DrawContext()
    {
        this.zoom = 1;
        this.bounds = RectangleF.Empty;
    }

    public DrawContext(RectangleF bounds, Brush2 region, Brush2 parentRegion, Canvas canvas, ButtonKind anchor, int zoom, Brush2 sourceRegion, int order)
    {
        // The defaults are set first and then overwritten by the arguments below, so the object
        // ends up holding exactly the values passed in, including a zoom of 0 if one is given.
        this.zoom = 1;
        this.bounds = RectangleF.Empty;
        this.bounds = bounds;
        this.region = region;
        this.parentRegion = parentRegion;
        this.canvas = canvas;
        this.anchor = anchor;
        this.zoom = zoom;
        this.sourceRegion = sourceRegion;
        this.order = order;
    }

    public Brush2 Region
    {
        get
        {
            return this.region;
        }
        set
        {
            this.region = value;
        }
    }

    public Canvas Canvas
    {
        get
        {
            return this.canvas;
        }
        set
        {
            this.canvas = value;
        }
    }

    public ButtonKind Anchor
    {
        get
        {
            return this.anchor;
        }
        set
        {
            this.anchor = value;
        }
    }

    public int Zoom
    {
        get
        {
            return this.zoom;
        }
        set
        {
            this.zoom = value;
        }
    }

    public RectangleF Bounds
    {
        get
        {
            return this.bounds;
        }
        set
        {
            this.bounds = value;
        }
    }

    public Brush2 ParentRegion
    {
        get
        {
            return this.parentRegion;
        }
        set
        {
            this.parentRegion = value;
        }
    }

    public int Order
    {
        get
        {
            return this.order;
        }
        set
        {
            this.order = value;
        }
    }

    public Brush2 SourceRegion
    {
        get
        {
            return this.sourceRegion;
        }
        set
        {
            this.sourceRegion = value;
        }
    }
}
