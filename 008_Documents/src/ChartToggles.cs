/// <summary>
/// Ten optional flags; null means the flag is unset, which is distinct from false.
/// </summary>
internal class ChartToggles
{
    public bool? Flag01 { get; set; }

    public bool? Flag02 { get; set; }

    public bool? Flag03 { get; set; }

    public bool? Flag04 { get; set; }

    public bool? Flag05 { get; set; }

    public bool? Flag06 { get; set; }

    public bool? Flag07 { get; set; }

    public bool? Flag08 { get; set; }

    public bool? Flag09 { get; set; }

    public bool? Flag10 { get; set; }
}
