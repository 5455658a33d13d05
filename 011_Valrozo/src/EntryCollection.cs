/*
 * Keyed table of name entries built on LookupTable, where each entry is added under the label it
 * reports at insertion time. Entries can come from a value store, from a field name, or be passed
 * in directly. The list constructor wraps stores starting at a given index. CopyTo walks the
 * entries by index and has each one write itself into an ItemCollection2.
 */
using System;
using System.Collections;
using System.Reflection;

[DefaultMember("Item")]
internal class EntryCollection : LookupTable, IEntryLookup
{
    public EntryCollection()
    {
    }

    /// <summary>
    /// Wraps items from index A_1 onward, and that index must lie inside the list, so an empty list
    /// always throws the range exception.
    /// </summary>
    public EntryCollection(IList A_0, int A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("\x003a\x001e\x0016\x0017\x0016", 9));
        }
        int count = A_0.Count;
        if ((A_1 < 0) || (A_1 >= count))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("\x003a\x001e\x0016\x0017\x0016", 9));
        }
        while (A_1 < count)
        {
            IValueStore p = A_0[A_1] as IValueStore;
            if (p == null)
            {
                // Stops quietly at the first item that is not an IValueStore, and the stores added
                // before it stay in the table.
                return;
            }
            this.AddSource(p);
            A_1++;
        }
    }

    public INameProvider2 AddEntry(INameProvider2 A_0)
    {
        // The key is the label the entry reports now, and the same instance is returned so the
        // callers can pass it on.
        this.Add(A_0.GetLabel(), A_0);
        return A_0;
    }

    public void AddSource(IValueStore A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("\x003a\x001e\x0016\x0017\x0016", 12));
        }
        NamedValue value = new NamedValue(A_0);
        this.AddEntry(value);
    }

    /// <summary>
    /// 添加字段
    /// </summary>
    public INameProvider2 AddField(string A_0)
    {
        NamedValue value = new NamedValue(A_0);
        return this.AddEntry(value);
    }

    INameProvider2 IEntryLookup.a(string A_0)
    {
        return this.AddField(A_0);
    }

    public bool ContainsKey(string A_0)
    {
        return this.b(A_0);
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void CopyTo(ItemCollection2 A_0)
    {
        int i = 0;
        int count = this.Count;
        while (i < count)
        {
            // Every stored entry must be a NamedValue for this cast to give a usable value.
            NamedValue value = this.b(i) as NamedValue;
            value.WriteTo(A_0);
            i++;
        }
    }

    public INameProvider2 GetEntryByName(string A_0)
    {
        return (INameProvider2)this.c(A_0);
    }

    public INameProvider2 GetEntry(int A_0)
    {
        return this.b(A_0) as INameProvider2;
    }
}
