/*
 * Builds a text markup annotation over a measured piece of text. The constructor measures the
 * marked text with the given font, shifts the location 25 units right and flips its Y against 800.
 * WriteAppearance turns that location and size into one quadrilateral in QuadPoints. The markup
 * type becomes the Subtype name, and the color field (read through GetRectangle) is scaled from
 * 0–255 to 0–1 for the C entry. The title goes into T, and CA is fixed at 0.5.
 */
using System.Drawing;

/// <summary>
/// This class represents a text markup annotation.
/// </summary>
internal class TextMarkupAnnotation : Annotation
{
    #region Fields (7)

    private Font font;
    private PdfArray quadPoints;
    private string title;
    private TextMarkupType markupType;
    private RgbColor color;
    private PointF location;
    private SizeF textSize;

    #endregion Fields

    #region Constructors (3)

    public TextMarkupAnnotation()
    {
    }
    public TextMarkupAnnotation(RectangleF rectangle) : base(rectangle)
    {
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="TextMarkupAnnotation"/> class that covers the measured text.
    /// </summary>
    public TextMarkupAnnotation(string title, string text, string markedText, PointF location, Font font)
    {
        this.Text = text;
        this.title = title;
        this.font = font;
        this.textSize = this.font.MeasureString(markedText);
        this.location = location;
        // Example: location (100, 300) becomes (125, 500).
        this.location.X += 25f;
        this.location.Y = 800f - this.location.Y;
        this.WriteSubtype();
    }

    #endregion Constructors

    #region Methods (2)

    protected override void WriteSubtype()
    {
        base.WriteSubtype();
    }
    /// <summary>
    /// Writes the quad points, the color and the title of the annotation.
    /// </summary>
    protected override void WriteAppearance()
    {
        base.WriteAppearance();

        // Both edges are raised by 16 minus the font descent. With location Y 500, descent 4 and
        // text height 12, the offset is 12, giving bottom 512 and top 524.
        float offset = 16f - this.font.Descent;
        float left = this.location.X;
        float right = this.location.X + this.textSize.Width;
        float top = this.location.Y + this.textSize.Height + offset;
        float bottom = this.location.Y + offset;

        // Corner order is upper-left, upper-right, lower-left, lower-right.
        this.quadPoints = new PdfArray(new float[] { left, top, right, top, left, bottom, right, bottom });

        PdfArray colorArray = new PdfArray();

        // An empty color throws before any of the entries below are written, so SetRectangle must
        // be called before the appearance is written.
        if (this.GetRectangle().IsEmpty)
            throw new LayoutException();

        // Each channel is divided by 255: 255 gives 1, and 128 gives about 0.502.
        float red = this.GetRectangle().R / 255f;
        float green = this.GetRectangle().G / 255f;
        float blue = this.GetRectangle().B / 255f;

        colorArray.Insert(0, new PdfInteger(red));
        colorArray.Insert(1, new PdfInteger(green));
        colorArray.Insert(2, new PdfInteger(blue));

        this.Dictionary.Set("Subtype", new PdfName(this.markupType));
        this.Dictionary.Set("QuadPoints", this.quadPoints);
        this.Dictionary.Set("C", colorArray);
        this.Dictionary.SetString("T", this.title);
        this.Dictionary.Set("CA", 0.5f);
    }

    #endregion Methods

    #region Properties (4)

    public TextMarkupType GetMarkupType()
    {
        return this.markupType;
    }
    public void SetMarkupType(TextMarkupType value)
    {
        this.markupType = value;
    }
    public RgbColor GetRectangle()
    {
        return this.color;
    }
    public void SetRectangle(RgbColor value)
    {
        this.color = value;
    }

    #endregion Properties
}
