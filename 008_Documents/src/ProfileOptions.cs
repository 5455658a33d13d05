/// <summary>
/// Holds optional profile display and formatting settings as nullable values, some as
/// auto-properties and the rest as private fields with getter and Set methods. Level and Kind are
/// both Level6? values but are stored separately, so setting one leaves the other untouched. No
/// member depends on another and no setter validates, so the order of calls does not matter and
/// null marks a value left unset.
/// </summary>
internal class ProfileOptions
{
    private bool? isEnabled;

    public bool? IsEnabled()
    {
        return this.isEnabled;
    }

    public void SetIsEnabled(bool? value)
    {
        this.isEnabled = value;
    }

    /// <summary>
    /// Level is an auto-property, while Kind, of the same type, sits behind Kind() and SetKind();
    /// the two are separate values.
    /// </summary>
    public Level6? Level { get; set; }

    private string title;

    public string Title()
    {
        return this.title;
    }

    public void SetTitle(string value)
    {
        this.title = value;
    }

    private string description;

    public string Description()
    {
        return this.description;
    }

    public void SetDescription(string value)
    {
        this.description = value;
    }

    public bool? IsFormatted { get; set; }

    private Level6? kind;

    public Level6? Kind()
    {
        return this.kind;
    }

    public void SetKind(Level6? value)
    {
        this.kind = value;
    }

    /// <summary>
    /// Format and DataType are free strings, and nothing here checks that they agree with each
    /// other.
    /// </summary>
    public string Format { get; set; }

    public string DataType { get; set; }

    private bool? isLocked;

    public bool? IsLocked()
    {
        return this.isLocked;
    }

    public void SetIsLocked(bool? value)
    {
        this.isLocked = value;
    }

    public bool? IsStrikethrough { get; set; }

    public bool? IsItalic { get; set; }

    private bool? isHidden;

    public bool? IsHidden()
    {
        return this.isHidden;
    }

    public void SetIsHidden(bool? value)
    {
        this.isHidden = value;
    }

    public bool? NoBackground { get; set; }

    private string notes;

    public string Notes()
    {
        return this.notes;
    }

    public void SetNotes(string value)
    {
        this.notes = value;
    }

    /// <summary>
    /// Angle and Gap are held as strings rather than numbers, so no parsing or range check happens
    /// here and any text is stored.
    /// </summary>
    private string _angle;

    public string Angle()
    {
        return this._angle;
    }

    public void SetAngle(string value)
    {
        this._angle = value;
    }

    private string _gap;

    public string Gap()
    {
        return this._gap;
    }

    public void SetGap(string value)
    {
        this._gap = value;
    }

    private bool? _hasAccentBar;

    public bool? HasAccentBar()
    {
        return this._hasAccentBar;
    }

    public void SetHasAccentBar(bool? value)
    {
        this._hasAccentBar = value;
    }

    private bool? _hasBorder;

    public bool? HasBorder()
    {
        return this._hasBorder;
    }

    public void SetHasBorder(bool? value)
    {
        this._hasBorder = value;
    }

    private bool? _isAutoPlaced;

    public bool? IsAutoPlaced()
    {
        return this._isAutoPlaced;
    }

    public void SetIsAutoPlaced(bool? value)
    {
        this._isAutoPlaced = value;
    }

    /// <summary>
    /// Null here is distinct from false, so a caller must decide how to treat an unset value.
    /// </summary>
    private bool? _isMinusX;

    public bool? IsMinusX()
    {
        return this._isMinusX;
    }

    public void SetIsMinusX(bool? value)
    {
        this._isMinusX = value;
    }

    /// <summary>
    /// Schedule is a nullable OrderKind stored on its own, independent of Level and Kind.
    /// </summary>
    private OrderKind? _schedule;

    public OrderKind? Schedule()
    {
        return this._schedule;
    }

    public void SetSchedule(OrderKind? value)
    {
        this._schedule = value;
    }
}
