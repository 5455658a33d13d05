/*
 * Base class for shapes placed inside a single rectangle. It stores one RectangleF frame and
 * reports it as the shape's bounds through the GetBounds override. The X, Y, Width, Height and
 * Size properties read and write the parts of that stored frame, so setting one leaves the others
 * unchanged.
 */
using System.Drawing;

internal abstract class FramedShape : ExtendedProviderBase
{
    private RectangleF frame;

    protected FramedShape()
    {
    }

    /// <summary>
    /// Chains to the parameterless constructor, so no canvas or brush reaches the base class and
    /// only the frame is set.
    /// </summary>
    protected FramedShape(RectangleF frame) : this()
    {
        this.frame = frame;
    }

    protected FramedShape(Canvas canvas, Brush2 brush, RectangleF frame) : base(canvas, brush)
    {
        this.frame = frame;
    }

    protected FramedShape(float x, float y, float width, float height) : this()
    {
        this.frame = new RectangleF(x, y, width, height);
    }

    protected FramedShape(Canvas canvas, Brush2 brush, float x, float y, float width, float height) : base(canvas, brush)
    {
        this.frame = new RectangleF(x, y, width, height);
    }

    protected override RectangleF GetBounds()
    {
        return this.Frame;
    }

    public RectangleF Frame
    {
        get
        {
            return this.frame;
        }
        set
        {
            this.frame = value;
        }
    }

    public float Height
    {
        get
        {
            return this.frame.Height;
        }
        set
        {
            // The frame is a struct held in a field, so assigning its member changes the stored
            // rectangle in place. Each of these setters moves or resizes the frame without
            // touching its other coordinates.
            this.frame.Height = value;
        }
    }

    public SizeF Size
    {
        get
        {
            return this.frame.Size;
        }
        set
        {
            this.frame.Size = value;
        }
    }

    public float Width
    {
        get
        {
            return this.frame.Width;
        }
        set
        {
            this.frame.Width = value;
        }
    }

    public float X
    {
        get
        {
            return this.frame.X;
        }
        set
        {
            this.frame.X = value;
        }
    }

    public float Y
    {
        get
        {
            return this.frame.Y;
        }
        set
        {
            this.frame.Y = value;
        }
    }
}
