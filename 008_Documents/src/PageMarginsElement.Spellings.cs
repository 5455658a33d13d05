/// <summary>
/// The margins under the chart serializer's letters (setters and getters are lettered apart).
/// </summary>
internal partial class PageMarginsElement
{
    public void c(DoubleValue2 value)
    {
        this.Bottom(value);
    }

    public void a(DoubleValue2 value)
    {
        this.Footer(value);
    }

    public void b(DoubleValue2 value)
    {
        this.Header(value);
    }

    public void d(DoubleValue2 value)
    {
        this.Left(value);
    }

    public void f(DoubleValue2 value)
    {
        this.Right(value);
    }

    public void e(DoubleValue2 value)
    {
        this.Top(value);
    }

    public DoubleValue2 j()
    {
        return this.Bottom();
    }

    public DoubleValue2 c()
    {
        return this.Footer();
    }

    public DoubleValue2 g()
    {
        return this.Header();
    }

    public DoubleValue2 b()
    {
        return this.Left();
    }

    public DoubleValue2 n()
    {
        return this.Right();
    }

    public DoubleValue2 a()
    {
        return this.Top();
    }
}
