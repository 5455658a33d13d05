internal class EntryList : ItemList<Entry>
{
    public EntryList()
    {
    }

    /// <summary>
    /// The name is ignored here too.
    /// </summary>
    public EntryList(string name, Entry[] items)
    {
        this.SetItems(items);
    }

    public EntryList(string name, Entry item)
    {
        this.SetItems(new Entry[]
        {
            item
        });
    }
}
