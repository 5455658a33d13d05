/// <summary>
/// Pairs an optional name with an optional kind; either may be null.
/// </summary>
internal class TagEntry
{
    public string Name { get; set; }

    public OrderKind? Kind { get; set; }
}
