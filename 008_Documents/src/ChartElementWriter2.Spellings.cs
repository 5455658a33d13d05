/// <summary>
/// The header/footer flags under the chart serializer's letters (setters and getters are lettered apart).
/// </summary>
internal partial class ChartElementWriter2
{
    public void a(BoolValue value)
    {
        this.AlignWithMargins(value);
    }

    public void b(BoolValue value)
    {
        this.DifferentFirst(value);
    }

    public void c(BoolValue value)
    {
        this.DifferentOddEven(value);
    }

    public BoolValue b()
    {
        return this.AlignWithMargins();
    }

    public BoolValue c()
    {
        return this.DifferentFirst();
    }

    public BoolValue a()
    {
        return this.DifferentOddEven();
    }
}
