using Valrozo.Documents.Drawing.Charts;

/// <summary>
/// Wraps a single string point; the point may be null.
/// </summary>
internal class StringPointContainer
{
    public StringPoint Point { get; set; }
}
