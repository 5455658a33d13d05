/// <summary>
/// Holds a name and two independent OrderKind values; the name is read through Name() and written
/// through SetName(), while Kind is a property.
/// </summary>
internal class TagEntry
{
    private string name;

    public string Name()
    {
        return this.name;
    }

    public void SetName(string value)
    {
        this.name = value;
    }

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
