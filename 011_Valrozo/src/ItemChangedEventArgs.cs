/// <summary>
/// Event arguments pairing an index with an item; HyperlinkCollection reads Value to find the
/// hyperlink that was removed.
/// </summary>
internal class ItemChangedEventArgs : System.EventArgs
{
    private int index;
    private object value;
    private ItemChangedEventArgs()
    {
    }
    public ItemChangedEventArgs(int num, object obj)
    {
        this.index = num;
        this.value = obj;
    }
    public int Index
    {
        get
        {
            return this.index;
        }
    }
    public object Value
    {
        get
        {
            return this.value;
        }
    }
}
