/// <summary>
/// Adds one string label to ContextBase, read and replaced through GetLabel and SetLabel.
/// </summary>
internal class TaggedContext : ContextBase
{
    private string label;

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }

    public TaggedContext()
    {
    }
}
