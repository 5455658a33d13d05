/*
 * Adds a start offset and an end offset to a framed shape. The frame, and the canvas and brush
 * where given, go to the base constructor. The offsets are stored as given, with no range check.
 */
using System.Drawing;

internal abstract class OffsetShape : FramedShape
{
    private float startOffset;

    private float endOffset;

    protected OffsetShape()
    {
    }

    protected OffsetShape(RectangleF frame, float startOffset, float endOffset) : base(frame)
    {
        this.startOffset = startOffset;
        this.endOffset = endOffset;
    }

    protected OffsetShape(Canvas canvas, Brush2 brush, RectangleF frame, float startOffset, float endOffset) : base(canvas, brush, frame)
    {
        this.startOffset = startOffset;
        this.endOffset = endOffset;
    }

    protected OffsetShape(float x, float y, float width, float height, float startOffset, float endOffset) : base(x, y, width, height)
    {
        this.startOffset = startOffset;
        this.endOffset = endOffset;
    }

    protected OffsetShape(Canvas canvas, Brush2 brush, float x, float y, float width, float height, float startOffset, float endOffset) : base(canvas, brush, x, y, width, height)
    {
        this.startOffset = startOffset;
        this.endOffset = endOffset;
    }

    /// <summary>
    /// Read by subclasses when drawing; RectangleShape passes this and EndOffset straight to the
    /// page context's DrawRectangle.
    /// </summary>
    public float StartOffset
    {
        get
        {
            return this.startOffset;
        }
        set
        {
            this.startOffset = value;
        }
    }

    public float EndOffset
    {
        get
        {
            return this.endOffset;
        }
        set
        {
            this.endOffset = value;
        }
    }
}
