/// <summary>
/// Sheet view values; the long fields are nullable, so null means unset rather than zero.
/// </summary>
internal class ReportSettings
{
    public bool? IsActive { get; set; }

    public bool? IsSelected { get; set; }

    public long? Size { get; set; }

    public string Caption { get; set; }

    public OrderKind? Kind { get; set; }

    public long? LeftColumn { get; set; }

    public bool? IsExpired { get; set; }

    public long? Length { get; set; }

    public long? FrozenColumn { get; set; }

    public long? Total { get; set; }

    /// <summary>
    /// Reference type, so null here means no stamp was set.
    /// </summary>
    public StampHolder Stamp { get; set; }
}
