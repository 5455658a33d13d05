/// <summary>
/// Optional filter values; a null kind or text means that part was not set.
/// </summary>
internal class ReportFilter
{
    public OrderKind? Kind { get; set; }

    public string NumberFormat { get; set; }

    public string Span { get; set; }

    private string keyword;

    public string Keyword()
    {
        return this.keyword;
    }

    public void SetKeyword(string value)
    {
        this.keyword = value;
    }

    public string TypeName { get; set; }
}
