/// <summary>
/// Holds two independent OrderKind values: Kind as an auto-property and Mode behind Mode() and
/// SetMode().
/// </summary>
internal class StatusHolder
{
    public OrderKind? Kind { get; set; }

    private OrderKind? _mode;

    public OrderKind? Mode()
    {
        return this._mode;
    }

    public void SetMode(OrderKind? value)
    {
        this._mode = value;
    }
}
