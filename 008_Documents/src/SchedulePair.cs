/// <summary>
/// Both parts are optional and may be null independently.
/// </summary>
internal class SchedulePair
{
    public OrderKind? Period { get; set; }

    public Ordinal9? Step { get; set; }
}
