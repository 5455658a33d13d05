/// <summary>
/// Seven optional flags; null means unset rather than false.
/// </summary>
internal class AxisToggles
{
    public bool? Flag01 { get; set; }

    public bool? Flag02 { get; set; }

    public bool? Flag03 { get; set; }

    public bool? Flag04 { get; set; }

    public bool? Flag05 { get; set; }

    public bool? Flag06 { get; set; }

    public bool? Flag07 { get; set; }
}
