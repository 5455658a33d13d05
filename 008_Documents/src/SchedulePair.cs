/// <summary>
/// Pairs an optional OrderKind period with an optional Ordinal9 step; either may be null, and
/// nothing links them.
/// </summary>
internal class SchedulePair
{
    private OrderKind? period;

    public OrderKind? Period()
    {
        return this.period;
    }

    public void SetPeriod(OrderKind? value)
    {
        this.period = value;
    }

    private Ordinal9? step;

    public Ordinal9? Step()
    {
        return this.step;
    }

    public void SetStep(Ordinal9? value)
    {
        this.step = value;
    }
}
