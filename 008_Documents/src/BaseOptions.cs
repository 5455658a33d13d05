/// <summary>
/// The stroke values a VML holder shares with its subclasses, each null until set; the accessors
/// carry the border copier's names.
/// </summary>
internal class BaseOptions
{
    private string field1;
    private string field2;
    private string field3;
    private string field4;
    private Stage? field5;
    private BorderStyle2? field6;
    private LimitValue? field7;
    private CellAlignment? field8;
    private OrderKind? field9;
    private Index2? field10;
    private bool? field11;
    private string field12;
    private bool? field13;
    private Mode3e? field14;
    private string field15;
    private bool? field16;
    private Option? field17;
    private Shade2? field18;
    private decimal? field19;
    private bool? field20;
    private string field21;
    private string field22;
    private Stage? field23;
    private BorderStyle2? field24;
    private LimitValue? field25;
    private string field26;
    private string field27;

    public string Weight()
    {
        return this.field1;
    }

    public void SetWeight(string value)
    {
        this.field1 = value;
    }

    public string Color()
    {
        return this.field2;
    }

    public void SetColor(string value)
    {
        this.field2 = value;
    }

    public string Opacity()
    {
        return this.field3;
    }

    public void SetOpacity(string value)
    {
        this.field3 = value;
    }

    public string DashStyle()
    {
        return this.field4;
    }

    public void SetDashStyle(string value)
    {
        this.field4 = value;
    }

    public Stage? StartArrow()
    {
        return this.field5;
    }

    public void SetStartArrow(Stage? value)
    {
        this.field5 = value;
    }

    public BorderStyle2? StartArrowLength()
    {
        return this.field6;
    }

    public void SetStartArrowLength(BorderStyle2? value)
    {
        this.field6 = value;
    }

    public LimitValue? StartArrowWidth()
    {
        return this.field7;
    }

    public void SetStartArrowWidth(LimitValue? value)
    {
        this.field7 = value;
    }

    public CellAlignment? EndCap()
    {
        return this.field8;
    }

    public void SetEndCap(CellAlignment? value)
    {
        this.field8 = value;
    }

    public OrderKind? Mode()
    {
        return this.field9;
    }

    public void SetMode(OrderKind? value)
    {
        this.field9 = value;
    }

    public Index2? FillMode()
    {
        return this.field10;
    }

    public void SetFillMode(Index2? value)
    {
        this.field10 = value;
    }

    public bool? IsOn()
    {
        return this.field11;
    }

    public void SetIsOn(bool? value)
    {
        this.field11 = value;
    }

    public string Source()
    {
        return this.field12;
    }

    public void SetSource(string value)
    {
        this.field12 = value;
    }

    public bool? IsShapeAligned()
    {
        return this.field13;
    }

    public void SetIsShapeAligned(bool? value)
    {
        this.field13 = value;
    }

    public Mode3e? AspectLimit()
    {
        return this.field14;
    }

    public void SetAspectLimit(Mode3e? value)
    {
        this.field14 = value;
    }

    public string ImageSize()
    {
        return this.field15;
    }

    public void SetImageSize(string value)
    {
        this.field15 = value;
    }

    public bool? IsDashForced()
    {
        return this.field16;
    }

    public void SetIsDashForced(bool? value)
    {
        this.field16 = value;
    }

    public Option? JoinStyle()
    {
        return this.field17;
    }

    public void SetJoinStyle(Option? value)
    {
        this.field17 = value;
    }

    public Shade2? LineStyle()
    {
        return this.field18;
    }

    public void SetLineStyle(Shade2? value)
    {
        this.field18 = value;
    }

    public decimal? MiterLimit()
    {
        return this.field19;
    }

    public void SetMiterLimit(decimal? value)
    {
        this.field19 = value;
    }

    public bool? IsInsetPen()
    {
        return this.field20;
    }

    public void SetIsInsetPen(bool? value)
    {
        this.field20 = value;
    }

    public string SecondColor()
    {
        return this.field21;
    }

    public void SetSecondColor(string value)
    {
        this.field21 = value;
    }

    public string Link()
    {
        return this.field22;
    }

    public void SetLink(string value)
    {
        this.field22 = value;
    }

    public Stage? EndArrow()
    {
        return this.field23;
    }

    public void SetEndArrow(Stage? value)
    {
        this.field23 = value;
    }

    public BorderStyle2? EndArrowLength()
    {
        return this.field24;
    }

    public void SetEndArrowLength(BorderStyle2? value)
    {
        this.field24 = value;
    }

    public LimitValue? EndArrowWidth()
    {
        return this.field25;
    }

    public void SetEndArrowWidth(LimitValue? value)
    {
        this.field25 = value;
    }

    public string AlternateLink()
    {
        return this.field26;
    }

    public void SetAlternateLink(string value)
    {
        this.field26 = value;
    }

    public string Title()
    {
        return this.field27;
    }

    public void SetTitle(string value)
    {
        this.field27 = value;
    }
}
