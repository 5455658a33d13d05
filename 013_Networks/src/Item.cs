internal class Item
{
    private string code;

    private int rank;

    private string label;

    public Item()
    {
    }

    public Item(string label, int rank, string code)
    {
        // Rank is stored as a plain int so subclasses can map it to their own enum, as Entry does
        // with EntryKind.
        this.SetRank(rank);
        this.SetCode(code);
        this.SetLabel(label);
    }

    public string GetCode()
    {
        return this.code;
    }

    private void SetCode(string value)
    {
        this.code = value;
    }

    public int GetRank()
    {
        return this.rank;
    }

    private void SetRank(int value)
    {
        this.rank = value;
    }

    public string GetLabel()
    {
        return this.label;
    }

    private void SetLabel(string value)
    {
        this.label = value;
    }

    /// <summary>
    /// The code alone is the text form, so label and rank never show up in string output.
    /// </summary>
    public override string ToString()
    {
        return this.GetCode();
    }
}
