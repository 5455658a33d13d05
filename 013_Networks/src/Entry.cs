internal class Entry : Item
{
    public Entry()
    {
    }

    public Entry(string label, EntryKind kind, string code) : base(label, (int)kind, code)
    {
    }

    /// <summary>
    /// This hides the base method, so callers typed as Item still get the raw int.
    /// </summary>
    public new EntryKind GetRank()
    {
        return (EntryKind)base.GetRank();
    }

    public bool IsPrimary()
    {
        return this.GetRank() == EntryKind.Primary;
    }

    public string GetText() => this.GetCode();
}
