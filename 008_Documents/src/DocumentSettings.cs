/// <summary>
/// Workbook and window settings; every member is nullable or a string, so null means the value was
/// absent.
/// </summary>
internal class DocumentSettings
{
    public bool? SkipLinkValues { get; set; }

    private string alias;

    public string Alias()
    {
        return this.alias;
    }

    public void SetAlias(string value)
    {
        this.alias = value;
    }

    public string ScrollMode { get; set; }

    private string suffix;

    public string Suffix()
    {
        return this.suffix;
    }

    public void SetSuffix(string value)
    {
        this.suffix = value;
    }

    public string ActiveCell { get; set; }

    private string pattern;

    public string Pattern()
    {
        return this.pattern;
    }

    public void SetPattern(string value)
    {
        this.pattern = value;
    }

    private OrderKind? interval;

    public OrderKind? Interval()
    {
        return this.interval;
    }

    public void SetInterval(OrderKind? value)
    {
        this.interval = value;
    }

    private string hint;

    public string Hint()
    {
        return this.hint;
    }

    public void SetHint(string value)
    {
        this.hint = value;
    }

    private string placeholder;

    public string Placeholder()
    {
        return this.placeholder;
    }

    public void SetPlaceholder(string value)
    {
        this.placeholder = value;
    }

    public bool? ProtectStructure { get; set; }

    public bool? ShowNotes { get; set; }

    private bool? isSearchable;

    public bool? IsSearchable()
    {
        return this.isSearchable;
    }

    public void SetIsSearchable(bool? value)
    {
        this.isSearchable = value;
    }

    public string HorizontalScrollBar { get; set; }

    private string template;

    public string Template()
    {
        return this.template;
    }

    public void SetTemplate(string value)
    {
        this.template = value;
    }

    public string Tabs { get; set; }

    public string AllowPng { get; set; }

    public bool? UseR1C1 { get; set; }

    public bool? RecheckOnOpen { get; set; }

    public bool? AutoFilter { get; set; }

    /// <summary>
    /// Kept as text rather than a number, so no range check is done here.
    /// </summary>
    public string WindowY { get; set; }

    /// <summary>
    /// Ratio, Scale and Zoom are nullable floats; null means unset, distinct from zero.
    /// </summary>
    public float? Ratio { get; set; }

    private Level3? unit;

    public Level3? Unit()
    {
        return this.unit;
    }

    public void SetUnit(Level3? value)
    {
        this.unit = value;
    }

    private string note;

    public string Note()
    {
        return this.note;
    }

    public void SetNote(string value)
    {
        this.note = value;
    }

    private string tooltip;

    public string Tooltip()
    {
        return this.tooltip;
    }

    public void SetTooltip(string value)
    {
        this.tooltip = value;
    }

    private float? scale;

    public float? Scale()
    {
        return this.scale;
    }

    public void SetScale(float? value)
    {
        this.scale = value;
    }

    public string MaxWidth { get; set; }

    public float? Zoom { get; set; }

    public string VerticalScroll { get; set; }

    private Toggle5? orientation;

    public Toggle5? Orientation()
    {
        return this.orientation;
    }

    public void SetOrientation(Toggle5? value)
    {
        this.orientation = value;
    }

    public string VerticalScrollBar { get; set; }

    private string destination;

    public string Destination()
    {
        return this.destination;
    }

    public void SetDestination(string value)
    {
        this.destination = value;
    }
}
