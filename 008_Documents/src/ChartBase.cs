/// <summary>
/// Base of the chart elements that only point at another part by relationship id (c:chart,
/// c:userShapes, c:legacyDrawingHF): the r:id attribute stands in slot 0 of each subclass's table.
/// </summary>
internal abstract class ChartBase : ContainerElement
{
    /// <summary>Sets the relationship id.</summary>
    public void a(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The relationship id.</summary>
    public StringValue a()
    {
        return this.Attributes[0] as StringValue;
    }
}
