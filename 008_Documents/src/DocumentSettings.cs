/// <summary>
/// Workbook and window settings; every member is nullable or a string, so null means the value was
/// absent.
/// </summary>
internal class DocumentSettings
{
    public bool? SkipLinkValues { get; set; }

    public string Alias { get; set; }

    public string ScrollMode { get; set; }

    public string Suffix { get; set; }

    public string ActiveCell { get; set; }

    public string Pattern { get; set; }

    public OrderKind? Interval { get; set; }

    public string Hint { get; set; }

    public string Placeholder { get; set; }

    public bool? ProtectStructure { get; set; }

    public bool? ShowNotes { get; set; }

    public bool? IsSearchable { get; set; }

    public string HorizontalScrollBar { get; set; }

    public string Template { get; set; }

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

    public Level3? Unit { get; set; }

    public string Note { get; set; }

    public string Tooltip { get; set; }

    public float? Scale { get; set; }

    public string MaxWidth { get; set; }

    public float? Zoom { get; set; }

    public string VerticalScroll { get; set; }

    public Toggle5? Orientation { get; set; }

    public string VerticalScrollBar { get; set; }

    public string Destination { get; set; }
}
