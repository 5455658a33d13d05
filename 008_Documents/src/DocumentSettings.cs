/// <summary>
/// Holds a flat set of optional document settings. Each one is either an auto-property or a private
/// field behind a getter method and a matching Set method. No member reads or changes another, so
/// values can be set in any order and each keeps the last value given. Every value-type member is
/// nullable, so null stays distinct from false, zero or any enum member and can mark a setting left
/// unset. Strings likewise keep null apart from an empty string. None of the accessors validates,
/// trims or converts its input.
/// </summary>
internal class DocumentSettings
{
    /// <summary>
    /// Three states are possible: null when unset, true or false; callers testing it must handle
    /// null, for example with SkipLinkValues == true.
    /// </summary>
    public bool? SkipLinkValues { get; set; }

    private string alias;

    /// <summary>
    /// Alias is read through a method call rather than a property, so callers write Alias() and
    /// SetAlias(x); every private field in this class follows that same pairing.
    /// </summary>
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

    /// <summary>
    /// Because the field is a nullable OrderKind, SetInterval(null) clears it instead of falling
    /// back to the enum's default member.
    /// </summary>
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

    /// <summary>
    /// Although named like a boolean check, this returns bool?, so a caller wanting a plain answer
    /// must decide what null means, for example IsSearchable() == true.
    /// </summary>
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

    public string WindowY { get; set; }

    /// <summary>
    /// No range check is made, so 0, a negative value, NaN or infinity is stored exactly as given.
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

    /// <summary>
    /// Scale, Ratio and Zoom are kept in separate members, so setting one leaves the others
    /// unchanged.
    /// </summary>
    private float? scale;

    public float? Scale()
    {
        return this.scale;
    }

    public void SetScale(float? value)
    {
        this.scale = value;
    }

    /// <summary>
    /// MaxWidth and WindowY are held as strings and nothing here parses them, so a non-numeric
    /// value is accepted as is.
    /// </summary>
    public string MaxWidth { get; set; }

    public float? Zoom { get; set; }

    public string VerticalScroll { get; set; }

    private string orientation;

    public string Orientation()
    {
        return this.orientation;
    }

    public void SetOrientation(string value)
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

    /// <summary>
    /// The underscore-prefixed fields from here on use the same getter and Set method pairing as
    /// the fields above.
    /// </summary>
    private string _backDepth;

    public string BackDepth()
    {
        return this._backDepth;
    }

    public void SetBackDepth(string value)
    {
        this._backDepth = value;
    }

    private string _brightness;

    public string Brightness()
    {
        return this._brightness;
    }

    public void SetBrightness(string value)
    {
        this._brightness = value;
    }

    private string _color;

    public string Color()
    {
        return this._color;
    }

    public void SetColor(string value)
    {
        this._color = value;
    }

    private string _diffusity;

    public string Diffusity()
    {
        return this._diffusity;
    }

    public void SetDiffusity(string value)
    {
        this._diffusity = value;
    }

    private string _edge;

    public string Edge()
    {
        return this._edge;
    }

    public void SetEdge(string value)
    {
        this._edge = value;
    }

    private string _facet;

    public string Facet()
    {
        return this._facet;
    }

    public void SetFacet(string value)
    {
        this._facet = value;
    }

    /// <summary>
    /// HasColor is stored apart from Color, so setting a color does not change this flag and the
    /// two can disagree.
    /// </summary>
    private bool? _hasColor;

    public bool? HasColor()
    {
        return this._hasColor;
    }

    public void SetHasColor(bool? value)
    {
        this._hasColor = value;
    }

    private bool? _isAutoRotated;

    public bool? IsAutoRotated()
    {
        return this._isAutoRotated;
    }

    public void SetIsAutoRotated(bool? value)
    {
        this._isAutoRotated = value;
    }

    private bool? _isLocked;

    public bool? IsLocked()
    {
        return this._isLocked;
    }

    public void SetIsLocked(bool? value)
    {
        this._isLocked = value;
    }

    private bool? _isOn;

    public bool? IsOn()
    {
        return this._isOn;
    }

    public void SetIsOn(bool? value)
    {
        this._isOn = value;
    }

    private bool? _isPrimaryHarsh;

    public bool? IsPrimaryHarsh()
    {
        return this._isPrimaryHarsh;
    }

    public void SetIsPrimaryHarsh(bool? value)
    {
        this._isPrimaryHarsh = value;
    }

    private bool? _isSecondaryHarsh;

    public bool? IsSecondaryHarsh()
    {
        return this._isSecondaryHarsh;
    }

    public void SetIsSecondaryHarsh(bool? value)
    {
        this._isSecondaryHarsh = value;
    }

    private string _origin;

    public string Origin()
    {
        return this._origin;
    }

    public void SetOrigin(string value)
    {
        this._origin = value;
    }

    /// <summary>
    /// Projection holds a nullable Toggle5 value, so null is distinct from every member of that
    /// type.
    /// </summary>
    private Toggle5? _projection;

    public Toggle5? Projection()
    {
        return this._projection;
    }

    public void SetProjection(Toggle5? value)
    {
        this._projection = value;
    }

    /// <summary>
    /// Shininess and Specularity are stored without clamping, so a value of 1.5 or -2 is kept as
    /// given.
    /// </summary>
    private float? _shininess;

    public float? Shininess()
    {
        return this._shininess;
    }

    public void SetShininess(float? value)
    {
        this._shininess = value;
    }

    private string _skew;

    public string Skew()
    {
        return this._skew;
    }

    public void SetSkew(string value)
    {
        this._skew = value;
    }

    private float? _specularity;

    public float? Specularity()
    {
        return this._specularity;
    }

    public void SetSpecularity(float? value)
    {
        this._specularity = value;
    }
}
