/*
 * Describes a cubic Bézier curve by four points and draws it onto a page context. Draw passes the
 * four stored points, first to fourth in order, to the context's DrawBezier, together with the
 * value ResolvePrimary returns. Constructors take the points either as PointF values or as eight
 * coordinates, with or without a canvas for the base class.
 */
using System;
using System.Drawing;

internal class BezierShape : ProviderBase
{
    private PointF fourthPoint;

    private PointF secondPoint;

    private PointF thirdPoint;

    private PointF firstPoint;

    /// <summary>
    /// Protected, so only subclasses can start from an empty curve. Every point is PointF.Empty,
    /// which is (0, 0).
    /// </summary>
    protected BezierShape()
    {
        this.firstPoint = PointF.Empty;
        this.secondPoint = PointF.Empty;
        this.thirdPoint = PointF.Empty;
        this.fourthPoint = PointF.Empty;
    }

    public BezierShape(PointF firstPoint, PointF secondPoint, PointF thirdPoint, PointF fourthPoint)
    {
        // Each point is reset to PointF.Empty and then overwritten, so the result equals the
        // arguments.
        this.firstPoint = PointF.Empty;
        this.secondPoint = PointF.Empty;
        this.thirdPoint = PointF.Empty;
        this.fourthPoint = PointF.Empty;
        this.firstPoint = firstPoint;
        this.secondPoint = secondPoint;
        this.thirdPoint = thirdPoint;
        this.fourthPoint = fourthPoint;
    }

    public BezierShape(Canvas canvas, PointF firstPoint, PointF secondPoint, PointF thirdPoint, PointF fourthPoint) : base(canvas)
    {
        this.firstPoint = PointF.Empty;
        this.secondPoint = PointF.Empty;
        this.thirdPoint = PointF.Empty;
        this.fourthPoint = PointF.Empty;
        this.firstPoint = firstPoint;
        this.secondPoint = secondPoint;
        this.thirdPoint = thirdPoint;
        this.fourthPoint = fourthPoint;
    }

    public BezierShape(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
    {
        this.firstPoint = PointF.Empty;
        this.secondPoint = PointF.Empty;
        this.thirdPoint = PointF.Empty;
        this.fourthPoint = PointF.Empty;
        // PointF is a struct held in a field, so setting X and Y here writes directly into the
        // stored point. For example, x1 = 10 and y1 = 20 leave FirstPoint at (10, 20).
        this.firstPoint.X = x1;
        this.firstPoint.Y = y1;
        this.secondPoint.X = x2;
        this.secondPoint.Y = y2;
        this.thirdPoint.X = x3;
        this.thirdPoint.Y = y3;
        this.fourthPoint.X = x4;
        this.fourthPoint.Y = y4;
    }

    /// <summary>
    /// Works like the coordinate constructor above but also hands the canvas to the base class.
    /// </summary>
    public BezierShape(Canvas canvas, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4) : base(canvas)
    {
        this.firstPoint = PointF.Empty;
        this.secondPoint = PointF.Empty;
        this.thirdPoint = PointF.Empty;
        this.fourthPoint = PointF.Empty;
        this.firstPoint.X = x1;
        this.firstPoint.Y = y1;
        this.secondPoint.X = x2;
        this.secondPoint.Y = y2;
        this.thirdPoint.X = x3;
        this.thirdPoint.Y = y3;
        this.fourthPoint.X = x4;
        this.fourthPoint.Y = y4;
    }

    protected override void Draw(PageContext2 graphics)
    {
        // A null context is rejected before ResolvePrimary runs.
        if (graphics == null)
        {
            throw new ArgumentNullException("graphics");
        }
        // The points are read through their properties when drawing happens, so changes made after
        // construction are drawn.
        graphics.DrawBezier(this.ResolvePrimary(), this.FirstPoint, this.SecondPoint, this.ThirdPoint, this.FourthPoint);
    }

    /// <summary>
    /// The getter returns a copy of the PointF, so changing X or Y on that copy does not change the
    /// shape; assign a whole new point instead.
    /// </summary>
    public PointF FourthPoint
    {
        get
        {
            return this.fourthPoint;
        }
        set
        {
            this.fourthPoint = value;
        }
    }

    public PointF SecondPoint
    {
        get
        {
            return this.secondPoint;
        }
        set
        {
            this.secondPoint = value;
        }
    }

    public PointF ThirdPoint
    {
        get
        {
            return this.thirdPoint;
        }
        set
        {
            this.thirdPoint = value;
        }
    }

    public PointF FirstPoint
    {
        get
        {
            return this.firstPoint;
        }
        set
        {
            this.firstPoint = value;
        }
    }
}
