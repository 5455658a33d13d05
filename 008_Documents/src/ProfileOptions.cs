/// <summary>
/// Plain holder of optional style flags and texts; every member is nullable, so null means the
/// value was not set.
/// </summary>
internal class ProfileOptions
{
    public bool? IsEnabled { get; set; }

    public Level6? Level { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public bool? IsFormatted { get; set; }

    public OrderKind? Kind { get; set; }

    public string Format { get; set; }

    public string DataType { get; set; }

    public bool? IsLocked { get; set; }

    public bool? IsStrikethrough { get; set; }

    public bool? IsItalic { get; set; }

    public bool? IsHidden { get; set; }

    public bool? NoBackground { get; set; }

    public string Notes { get; set; }
}
