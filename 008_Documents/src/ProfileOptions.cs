/// <summary>
/// Plain holder of optional style flags and texts; every member is nullable, so null means the
/// value was not set.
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

    private OrderKind? kind;

    public OrderKind? Kind()
    {
        return this.kind;
    }

    public void SetKind(OrderKind? value)
    {
        this.kind = value;
    }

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
}
