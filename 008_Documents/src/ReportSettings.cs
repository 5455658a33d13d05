/// <summary>
/// Holds optional report settings: flags, long counts and offsets, OrderKind values and two
/// StampHolder values. No member is derived from another, so Size, Length, Total and Width are set
/// separately and nothing keeps them consistent.
/// </summary>
internal class ReportSettings
{
    private bool? isActive;

    public bool? IsActive()
    {
        return this.isActive;
    }

    public void SetIsActive(bool? value)
    {
        this.isActive = value;
    }

    public bool? IsSelected { get; set; }

    /// <summary>
    /// Using long? allows values beyond the int range, and null means unset rather than zero.
    /// </summary>
    private long? size;

    public long? Size()
    {
        return this.size;
    }

    public void SetSize(long? value)
    {
        this.size = value;
    }

    private string caption;

    public string Caption()
    {
        return this.caption;
    }

    public void SetCaption(string value)
    {
        this.caption = value;
    }

    public OrderKind? Kind { get; set; }

    /// <summary>
    /// LeftColumn and FrozenColumn are independent; nothing checks one against the other or against
    /// Width.
    /// </summary>
    public long? LeftColumn { get; set; }

    private bool? isExpired;

    public bool? IsExpired()
    {
        return this.isExpired;
    }

    public void SetIsExpired(bool? value)
    {
        this.isExpired = value;
    }

    private long? length;

    public long? Length()
    {
        return this.length;
    }

    public void SetLength(long? value)
    {
        this.length = value;
    }

    public long? FrozenColumn { get; set; }

    private long? total;

    public long? Total()
    {
        return this.total;
    }

    public void SetTotal(long? value)
    {
        this.total = value;
    }

    /// <summary>
    /// Stamp and RelationTable share the StampHolder type but live in separate members, so setting
    /// one does not affect the other.
    /// </summary>
    public StampHolder Stamp { get; set; }

    private bool? _isOn;

    public bool? IsOn()
    {
        return this._isOn;
    }

    public void SetIsOn(bool? value)
    {
        this._isOn = value;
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

    /// <summary>
    /// No sign check is made, so a negative offset is stored as given.
    /// </summary>
    private long? _offset;

    public long? Offset()
    {
        return this._offset;
    }

    public void SetOffset(long? value)
    {
        this._offset = value;
    }

    private StampHolder _relationTable;

    public StampHolder RelationTable()
    {
        return this._relationTable;
    }

    public void SetRelationTable(StampHolder value)
    {
        this._relationTable = value;
    }

    private long? _width;

    public long? Width()
    {
        return this._width;
    }

    public void SetWidth(long? value)
    {
        this._width = value;
    }
}
