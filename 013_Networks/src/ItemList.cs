/// <summary>
/// Ordered reply lines of one command, as read from the server; JobList (IMAP) and EntryList
/// (POP3) fill it with SetItems.
/// </summary>
internal class ItemList<T> where T : Item
{
    private T[] items;

    public T[] Items()
    {
        return this.items;
    }

    public void SetItems(T[] value)
    {
        this.items = value;
    }

    public T[] GetEntries() => this.Items();

    /// <summary>
    /// The first line, which holds the status of a POP3 reply.
    /// </summary>
    public T GetEntry() => this.Items()[0];

    /// <summary>
    /// The lines one per row, as the server sent them.
    /// </summary>
    public override string ToString() => string.Join("\r\n", (object[])this.Items());
}
