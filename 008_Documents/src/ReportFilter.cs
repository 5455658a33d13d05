/// <summary>
/// Holds optional filter values: an OrderKind Kind property, a separate OrderKind Mode behind
/// Mode() and SetMode(), and several strings. Kind and Mode are stored apart, so one can be set
/// while the other stays null.
/// </summary>
internal class ReportFilter
{
    public OrderKind? Kind { get; set; }

    public string NumberFormat { get; set; }

    public string Span { get; set; }

    private string keyword;

    public string Keyword()
    {
        return this.keyword;
    }

    public void SetKeyword(string value)
    {
        this.keyword = value;
    }

    public string TypeName { get; set; }

    /// <summary>
    /// The color values are plain strings with no format check, so any text is stored.
    /// </summary>
    private string _fillColor;

    public string FillColor()
    {
        return this._fillColor;
    }

    public void SetFillColor(string value)
    {
        this._fillColor = value;
    }

    private OrderKind? _mode;

    public OrderKind? Mode()
    {
        return this._mode;
    }

    public void SetMode(OrderKind? value)
    {
        this._mode = value;
    }

    private string _shadowColor;

    public string ShadowColor()
    {
        return this._shadowColor;
    }

    public void SetShadowColor(string value)
    {
        this._shadowColor = value;
    }

    private string _strokeColor;

    public string StrokeColor()
    {
        return this._strokeColor;
    }

    public void SetStrokeColor(string value)
    {
        this._strokeColor = value;
    }
}
