/*
 * Holds one decoded text glyph: a label, a position, a weight and a bounding rectangle, filled
 * either field by field or through the three-argument constructor.
 */
using System.Drawing;

internal class DecodedGlyph
{
    // Fields
    public string Label;
    public float PositionX;
    public float PositionY;
    public float Weight;
    public RectangleF Bounds;

    // Methods
    public DecodedGlyph()
    {
    }

    public DecodedGlyph(string label, float positionX, float positionY)
    {
        this.Label = label;
        this.PositionX = positionX;
        this.PositionY = positionY;
    }

    public override string ToString()
    {
        string format = "{0} X:{1}, Y:{2}, Width:{3}, Height:{4}";
        // Reports the Bounds rectangle rather than PositionX/PositionY, so Bounds prints as zeros
        // until it is assigned.
        object[] objArray1 = new object[] { this.Label, this.Bounds.X, this.Bounds.Y, this.Bounds.Width, this.Bounds.Height };
        return string.Format(format, objArray1);
    }
}
