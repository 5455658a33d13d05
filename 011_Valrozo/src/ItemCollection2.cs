/*
 * Wraps an ArrayList behind the non-generic IList interface. The object-typed Add, Contains,
 * IndexOf and Insert accept only RecordBase2 values, while the typed *Item methods take
 * IArchiveWriter directly. Each object-typed method casts a RecordBase2 to IArchiveWriter and
 * forwards to its typed counterpart, so both paths share one list. Save walks the items in list
 * order, giving each a running offset that grows by four plus the size returned from SetContext.
 */
using System;
using System.Collections;

[System.Reflection.DefaultMember("Item")]
internal class ItemCollection2 : System.Collections.IList
{
    public System.Int32 AddItem(IArchiveWriter item)
    {
        return items.Add(item);
    }

    public System.Int32 Add(System.Object value)
    {
        // A value that is not a RecordBase2 is not added, and no exception is raised. In that case
        // -1 is returned in place of an index.
        RecordBase2 record = value as RecordBase2;
        if (record == null)
        {
            return -1;
        }
        return AddItem((IArchiveWriter)record);
    }

    public void CopyFromList(System.Collections.IList list)
    {

        // Elements that are not IArchiveWriter become null through the as-cast, and AddItem still
        // adds them as null entries.
        for (int index = 0, count = list.Count; index < count; index++)
        {
            IArchiveWriter item = list[index] as IArchiveWriter;
            AddItem(item);
        }

    }

    public void AddFromCollection(System.Collections.ICollection collection)
    {
        var enumerator = collection.GetEnumerator();
        try
        {

            while (enumerator.MoveNext())
            {
                // Unlike CopyFromList, this uses a hard cast. An element that is not an
                // IArchiveWriter throws InvalidCastException, and the items added before it stay
                // in the list.
                IArchiveWriter item = (IArchiveWriter)enumerator.Current;
                AddItem(item);
            }

        }
        finally
        {
            (enumerator as IDisposable)?.Dispose();
        }

    }

    protected void SaveItems()
    {

        // Offsets are cumulative, with 4 bytes added per item on top of its size. Example: item
        // sizes 10 and 6 give offsets 0 and 14, and the running total ends at 24.
        System.Int32 offset = 0;

        for (int index = 0, count = items.Count; index < count; index++)
        {
            IArchiveWriter item = items[index] as IArchiveWriter;
            // SetOffset runs before SetContext adds the item's own size, so each offset covers
            // only the items before it.
            item.SetOffset(offset);
            offset += 4 + item.SetContext(SerializationContext.Default2);
        }
    }

    public void Clear()
    {
        items.Clear();
    }

    public System.Boolean ContainsItem(IArchiveWriter item)
    {
        return items.Contains(item);
    }

    public System.Boolean Contains(System.Object value)
    {
        RecordBase2 record = value as RecordBase2;
        if (record == null)
        {
            return false;
        }
        return ContainsItem((IArchiveWriter)record);
    }

    public void CopyTo(System.Array array, System.Int32 index)
    {
        items.CopyTo(array, index);
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
        return items.GetEnumerator();
    }

    public System.Int32 IndexOfItem(IArchiveWriter item)
    {
        return items.IndexOf(item);
    }

    public System.Int32 IndexOf(System.Object value)
    {
        RecordBase2 record = value as RecordBase2;
        if (record == null)
        {
            return -1;
        }
        return IndexOfItem((IArchiveWriter)record);
    }

    public void InsertItem(System.Int32 index, IArchiveWriter item)
    {
        items.Insert(index, item);
    }

    public void Insert(System.Int32 index, System.Object value)
    {
        RecordBase2 record = value as RecordBase2;
        // Values that are not RecordBase2 are ignored without error, and the list length stays the
        // same.
        if (record != null)
        {
            InsertItem(index, (IArchiveWriter)record);
        }
    }

    public void RemoveItem(IArchiveWriter item)
    {
        // Only the first matching occurrence is removed. An item that is not found leaves the list
        // unchanged.
        System.Int32 index = items.IndexOf(item);
        if (index >= 0)
        {
            items.RemoveAt(index);
        }
    }

    public void Remove(System.Object value)
    {
        RecordBase2 record = value as RecordBase2;
        RemoveItem((IArchiveWriter)record);
    }

    public void RemoveAt(System.Int32 index)
    {
        items.RemoveAt(index);
    }

    public void Save()
    {
        SaveItems();
    }

    public System.Int32 Count
    {
        get
        {
            return items.Count;
        }
    }

    System.Boolean System.Collections.IList.IsFixedSize
    {
        get
        {
            return items.IsFixedSize;
        }
    }

    System.Boolean System.Collections.IList.IsReadOnly
    {
        get
        {
            return items.IsReadOnly;
        }
    }

    public System.Boolean IsSynchronized
    {
        get
        {
            return items.IsSynchronized;
        }
    }


    [System.Runtime.CompilerServices.SpecialName]
    public IArchiveWriter GetItem(System.Int32 index)
    {
        // Returns null rather than throwing when the stored element is not an IArchiveWriter.
        return items[index] as IArchiveWriter;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetItem(System.Int32 index, IArchiveWriter item)
    {
        items[index] = item;
    }

    public System.Object SyncRoot
    {
        get
        {
            return items.SyncRoot;
        }
    }

    System.Object System.Collections.IList.this[System.Int32 index]
    {
        get
        {
            return items[index];
        }
        set
        {
            // A value that is not an IArchiveWriter is dropped without error. SetItem, by
            // contrast, stores whatever it is given.
            if (value is IArchiveWriter)
            {
                items[index] = value;
            }

        }
    }

    private System.Collections.ArrayList items = new System.Collections.ArrayList();
}
