/*
 * Draws a rectangle shape. Draw sends the value from ResolvePrimary, the frame and both offsets to
 * the page context's DrawRectangle.
 */
using System;
using System.Drawing;

internal class RectangleShape : OffsetShape
{
    protected RectangleShape()
    {
    }

    public RectangleShape(RectangleF frame, float startOffset, float endOffset) : base(frame, startOffset, endOffset)
    {
    }

    /// <summary>
    /// Constructors that take a canvas pass null as the brush to the base class.
    /// </summary>
    public RectangleShape(Canvas canvas, RectangleF frame, float startOffset, float endOffset) : base(canvas, null, frame, startOffset, endOffset)
    {
    }

    /// <summary>
    /// The width-and-height forms place the frame at the origin. For example, (3, 4) gives a frame
    /// that runs from (0, 0) to (3, 4).
    /// </summary>
    public RectangleShape(float width, float height, float startOffset, float endOffset) : base(0f, 0f, width, height, startOffset, endOffset)
    {
    }

    public RectangleShape(Canvas canvas, float width, float height, float startOffset, float endOffset) : base(canvas, null, 0f, 0f, width, height, startOffset, endOffset)
    {
    }

    public RectangleShape(float x, float y, float width, float height, float startOffset, float endOffset) : base(x, y, width, height, startOffset, endOffset)
    {
    }

    public RectangleShape(Canvas canvas, float x, float y, float width, float height, float startOffset, float endOffset) : base(canvas, null, x, y, width, height, startOffset, endOffset)
    {
    }

    protected override void Draw(PageContext2 graphics)
    {
        // A null context throws before anything is resolved or drawn.
        if (graphics == null)
        {
            throw new ArgumentNullException("graphics");
        }
        graphics.DrawRectangle(this.ResolvePrimary(), this.Frame, this.StartOffset, this.EndOffset);
    }
}
