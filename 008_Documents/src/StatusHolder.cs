/// <summary>
/// Holds only an optional kind; null means no kind was set.
/// </summary>
internal class StatusHolder
{
    public OrderKind? Kind { get; set; }
}
