/*
 * Keeps an ordered list of named range sources together with a name-to-position Hashtable that
 * compares keys case-insensitively under the current culture. Every insert, removal, replacement,
 * move and rename updates both the map and each affected item's stored position (ep). Insert,
 * remove and move changes are also reported to the owning Document2. A Document2 ancestor is
 * required at construction.
 */
using System;
using System.Collections;

internal partial class ItemCollection5 : ObservableList, IRangeCollection
{
    private Document2 document;
    /// <summary>
    /// Maps each item's name (gh) to its current list position.
    /// </summary>
    private Hashtable _Map;

    /// <summary>
    /// Hides the base event and is raised only by Resize, with the old and new indexes.
    /// </summary>
    internal new event ItemChangedHandler Changed;

    internal ItemCollection5(OwnerContext owner, object parent)
        : base(owner, parent)
    {
        _Map = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
        AttachDocument();
    }

    /// <summary>
    /// Register does its own position and map bookkeeping. A duplicate name makes Hashtable.Add
    /// throw before the item reaches InnerList, but ep has already been set by then.
    /// </summary>
    internal void Register(IRangeSource map)
    {
        if (map == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if (map.gh() == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        int num1 = List.Count;
        map.ep(num1);
        _Map.Add(map.gh(), num1);
        InnerList.Add(map);
        map.el(new ChangeHandler(this.OnItemRenamed));
    }

    public override object Convert(object parent)
    {
        ItemCollection5 cs = new ItemCollection5(GetOwner(), parent);
        ArrayList source = InnerList;
        IList value = cs.List;
        int count0 = source.Count;
        // Copies are added through cs.List, so the new collection's insert handling gives each
        // copy its position and map entry.
        for (int v = 0; v < count0; v++)
        {
            object obj = (source[v] as SheetBase).a(cs, false);
            value.Add(obj);
        }
        int count1 = source.Count;
        // This second pass starts only once every copy is in the new list, pairing each original
        // with the copy at the same index.
        for (int v = 0; v < count1; v++)
        {
            SheetBase original = source[v] as SheetBase;
            SheetBase copy = value[v] as SheetBase;
            original.c(copy);
        }
        return cs;
    }

    public INameProvider GetByName(string s0)
    {
        // The lookup ignores case, and an unknown name returns null instead of throwing.
        if (_Map.Contains(s0))
        {
            int num0 = (int)_Map[s0];
            return this.GetItemAt(num0);
        }
        return null;
    }

    internal IRangeSource GetItemAt(int index)
    {
        if (index < 0 || index >= List.Count)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 18));
        }
        return List[index] as IRangeSource;
    }

    IWorksheetPart2 IRangeCollection.a(int num0)
    {
        if (num0 < 0 || num0 > Count - 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 12), num0, Module.Decode("", 12));
        }
        return (IWorksheetPart2)InnerList[num0];
    }

    public Document2 GetService()
    {
        return document;
    }

    /// <summary>
    /// Moves the item at index1 to index2. Only the positions between the two indexes change, so
    /// only they are renumbered: moving 4 to 1 renumbers positions 1 through 4. Equal indexes
    /// return without any notification.
    /// </summary>
    public void Resize(int index1, int index2)
    {
        if (index1 == index2)
            return;
        IRangeSource exp1 = GetItemAt(index1);
        InnerList.RemoveAt(index1);
        InnerList.Insert(index2, exp1);
        int num1 = Math.Min(index2, index1);
        int num2 = Math.Max(index2, index1);
        int num3 = num1;
        while (num3 <= num2)
        {
            IRangeSource moved = GetItemAt(num3);
            moved.ep(num3);
            _Map[moved.gh()] = num3;
            num3++;
        }
        document.a(index1, index2);
        document.b(index1, index2);
        ItemChangedHandler exp3 = Changed;
        if (exp3 != null)
        {
            IndexEventArgs val2 = new IndexEventArgs(index1, index2);
            exp3(this, val2);
        }
    }

    public void Merge(IWorksheetPart2 value0, IWorksheetPart2 value1)
    {
        IRangeSource source = (IRangeSource)value0;
        IRangeSource target = (IRangeSource)value1;
        int num1 = source.eo();
        int num2 = target.eo();
        // The source ends up just after the target. With source 5 and target 2 it moves to 3. With
        // source 1 and target 4, removing it shifts the target to 3, so inserting at 4 again
        // places it after the target.
        int num4 = num1 > num2 ? num2 + 1 : num2;
        Resize(num1, num4);
    }

    public void Unmerge(IWorksheetPart2 value0, IWorksheetPart2 value1)
    {
        IRangeSource source = (IRangeSource)value0;
        IRangeSource target = (IRangeSource)value1;
        int num1 = source.eo();
        int num2 = target.eo();
        // The source ends up just before the target. With source 5 and target 2 it is inserted at
        // 2. With source 1 and target 4, the target shifts to 3 and the source is inserted at 3.
        int num4 = num1 > num2 ? num2 : num2 - 1;
        Resize(num1, num4);
    }

    private void OnItemRenamed(object sender, ErrorDetail e)
    {
        // A new name that matches an existing one, ignoring case, is rejected before the map
        // changes; otherwise the position moves from the old key to the new one.
        if (_Map.Contains(e.Payload))
        {
            throw new ArgumentException(Module.Decode("", 11));
        }
        object position = _Map[(string)e.Source];
        _Map.Remove((string)e.Source);
        _Map[(string)e.Payload] = position;
    }

    protected override void OnClearComplete()
    {
        base.OnClearComplete();
        _Map.Clear();
    }

    protected override void OnInsertComplete(int index, object item)
    {
        IRangeSource val1 = (IRangeSource)item;
        val1.el(new ChangeHandler(this.OnItemRenamed));
        _Map[val1.gh()] = index;
        int count0 = List.Count;
        // Every item from the insert point onward has shifted up by one, so each one is renumbered
        // and remapped.
        for (int num1 = index; num1 < count0; num1++)
        {
            IRangeSource exp1 = GetItemAt(num1);
            exp1.ep(num1);
            _Map[exp1.gh()] = num1;
        }
        document.r(index);
        base.OnInsertComplete(index, item);
    }

    protected override void OnRemoveComplete(int index, object value)
    {
        IRangeSource val1 = (IRangeSource)value;
        // Detaches the rename handler so the removed item can no longer change this map.
        val1.em(new ChangeHandler(this.OnItemRenamed));
        _Map.Remove(val1.gh());
        int count0 = List.Count;
        int num1 = index;
        // Items after the removed one have shifted down by one and are renumbered from index.
        while (num1 < count0)
        {
            IRangeSource exp1 = GetItemAt(num1);
            exp1.ep(num1);
            _Map[exp1.gh()] = num1;
            num1++;
        }
        document.p(index);
        base.OnRemoveComplete(index, value);
    }

    protected override void OnSetComplete(int index, object oldValue, object value)
    {
        // Both the old and the new value must be Worksheet instances, or the casts throw.
        Worksheet val1 = (Worksheet)oldValue;
        Worksheet val2 = (Worksheet)value;
        val1.em(new ChangeHandler(this.OnItemRenamed));
        _Map.Remove(val1.gh());
        _Map[val2.gh()] = index;
        base.OnSetComplete(index, oldValue, value);
    }

    private void AttachDocument()
    {
        // Throws when no Document2 ancestor exists, because the notifications in Resize, insert
        // and remove need it.
        document = base.FindAncestor(typeof(Document2)) as Document2;
        if (document == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
    }
}
