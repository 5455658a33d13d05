/*
 * Wraps one StringPoint, reachable through the Point property or the a() and a(StringPoint) pair.
 */
using Valrozo.Documents.Drawing.Charts;

internal class StringPointContainer
{
    public StringPoint Point { get; set; }

    /// <summary>The point under the serializer's letter.</summary>
    public StringPoint a()
    {
        return this.Point;
    }

    public void a(StringPoint value)
    {
        this.Point = value;
    }
}
