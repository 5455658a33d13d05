/// <summary>
/// Stores collection items, rejecting null ones on add, and returns them by position, throwing when
/// the index falls outside zero to g() minus one.
/// </summary>
internal class ItemCollection2 : CollectionBase
{
    public ItemCollection2()
    {
    }

    public CollectionItem this[int index]
    {
        get
        {
            if (index < 0 || index >= this.g())
            {
                throw new System.IndexOutOfRangeException("index");
            }
            // The "as" cast yields null for any stored item that is not a DerivedCollectionItem.
            return this.h()[index] as DerivedCollectionItem;
        }
    }

    internal void AddItem(CollectionItem item)
    {
        if (item == null)
        {
            throw new System.NullReferenceException("item");
        }
        this.h().Add(item);
    }

    internal int IndexOfItem(CollectionItem item)
    {
        return this.h().IndexOf(item);
    }
}
