/// <summary>
/// Title text together with optional name details.
/// </summary>
internal class SeriesTitle
{
    public string Text { get; set; }

    private NameContainer details;

    public NameContainer Details()
    {
        return this.details;
    }

    public void a(NameContainer value)
    {
        this.details = value;
    }

    // Text (the graphic data uri) under the converters' spellings, and the chart reference.
    public string a() { return this.Text; }

    public void a(string value) { this.Text = value; }

    public NameContainer Chart { get { return this.details; } }
}
