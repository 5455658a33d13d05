/*
 * Implements a non-generic IList over an object array whose first itemCount slots hold the items,
 * growing by doubling when full. IList calls pass through wrappers that reject changes when
 * IsReadOnly() or IsFixedSize() is true. They then reach mutators that run a virtual hook before
 * the change, which may cancel it through handled, and another hook after it; if that hook throws
 * on insert, add or replace, the change is undone and the exception rethrown. A version counter
 * bumped on each change makes live enumerators throw. Plain helpers such as AppendItem and
 * InsertItem change the array without hooks or validation.
 */
using System;
using System.Collections;
using System.ComponentModel;

[ListBindable(false)]
internal abstract partial class ObjectListBase : IList
{
    #region Private Data Members

    /// <summary>
    /// Slots from itemCount to the end are unused and kept null, so removed items are not held.
    /// </summary>
    private Object[] items;
    private int itemCount;
    private readonly object syncRoot = new object();
    /// <summary>
    /// Incremented on every change; ObjectListEnumerator compares it with its snapshot.
    /// </summary>
    private int version;

    #endregion

    #region Constructor

    protected ObjectListBase()
    {
        items = new Object[0];
    }

    protected ObjectListBase(int capacity)
    {
        items = new Object[capacity];
    }

    /// <summary>
    /// Copies only the live items, so the new array's length equals the template's Count; an empty
    /// template keeps the zero-length array set by this().
    /// </summary>
    protected ObjectListBase(ObjectListBase template) : this()
    {
        if (template != null)
        {
            itemCount = template.itemCount;
            if (itemCount > 0)
            {
                items = new Object[itemCount];
                Array.Copy(template.items, 0, items, 0, itemCount);
            }
        }
        else
        {
            throw new ArgumentNullException("template");
        }
    }

    #endregion

    #region Protected Methods

    protected int AppendItem(Object value)
    {
        int index = itemCount;
        if (itemCount == items.Length) EnsureCapacity(itemCount + 1);
        items[index] = value;
        itemCount++;
        version++;
        return index;
    }

    protected void ResetItems()
    {
        items = new Object[0];
        itemCount = 0;
        version++;
    }

    protected void SetItems(Object[] values)
    {
        itemCount = values.Length;
        items = new Object[itemCount];
        values.CopyTo(items, 0);
        version++;
    }

    /// <summary>
    /// An index equal to Count appends; a negative index or one past Count throws.
    /// </summary>
    protected void InsertItem(int index, Object value)
    {
        if (index >= 0 && index < itemCount)
        {
            if (itemCount == items.Length) EnsureCapacity(itemCount + 1);
            // Shifts the tail right by one: with 3 items and index 1, slots 1..2 move to 2..3,
            // freeing slot 1.
            Array.Copy(items, index, items, index + 1, itemCount - index);
            items[index] = value;
            itemCount++;
            version++;
        }
        else if (index == itemCount)
        {
            AppendItem(value);
        }
        else
        {
            throw new IndexOutOfRangeException();
        }
    }

    protected void RemoveItemAt(int index)
    {
        if (index >= 0 && index < itemCount)
        {
            // Count drops first so itemCount - index is the number of items after the removed one,
            // and the copy closes the gap before the last slot is cleared.
            itemCount--;
            Array.Copy(items, index + 1, items, index, itemCount - index);
            items[itemCount] = null;
            version++;
        }
        else
        {
            throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// Moves an item already in the list to a new position, clamping index to 0..Count-1, and
    /// returns false when it is already there; an absent child throws. Example with [A,B,C,D]:
    /// moving A to 2 copies B,C left to give [B,C,C,D], then writes A at 2 for [B,C,A,D]; moving D
    /// to 1 copies B,C right to give [A,B,B,C], then writes D at 1 for [A,D,B,C].
    /// </summary>
    internal bool TryInsert(Object child, int index)
    {
        if (child == null) throw new ArgumentNullException("child");

        int childIndex = FindIndex(child);
        if (childIndex == -1) throw new IndexOutOfRangeException();

        if (index < 0) index = 0;
        if (index >= itemCount) index = itemCount - 1;

        if (index != childIndex)
        {
            if (index > childIndex)
            {
                Array.Copy(items, childIndex + 1, items, childIndex, index - childIndex);
            }
            else
            {
                Array.Copy(items, index, items, index + 1, childIndex - index);
            }

            items[index] = child;
            version++;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void CopyTo(Array array, int startIndex)
    {
        // GetUpperBound(0) + 1 is the length of a zero-based array, so this checks the room from
        // startIndex: length 5 with startIndex 2 leaves 3 slots, and 4 items throw.
        if (itemCount > array.GetUpperBound(0) + 1 - startIndex)
        {
            throw new ArgumentException();
        }
        else
        {
            Array.Copy(items, 0, array, startIndex, itemCount);
        }
    }

    protected void EnsureCapacity(int min)
    {
        if (items.Length < min)
        {
            // Capacity goes from 0 to 16, then doubles, but never below min: length 16 with min 17
            // gives 32.
            int newCapacity = (items.Length == 0 ? 16 : items.Length * 2);
            if (newCapacity < min) newCapacity = min;
            Object[] newItems = new Object[newCapacity];
            Array.Copy(items, 0, newItems, 0, items.Length);
            items = newItems;
        }
    }

    protected bool HasItem(Object value)
    {
        // Searches only the live range, so unused slots are not considered.
        if (Array.IndexOf(items, value, 0, itemCount) != -1)
            return true;
        else
            return false;
    }

    protected Object GetItem(int index)
    {
        if (index >= 0 && index < itemCount)
        {
            return items[index];
        }
        else
        {
            throw new IndexOutOfRangeException();
        }
    }

    protected int FindIndex(Object value)
    {
        return Array.IndexOf(items, value, 0, itemCount);
    }

    /// <summary>
    /// Inserts rather than overwrites: index may equal Count to append. OnInserting may change
    /// index or cancel the insert. After the write, a throwing OnInserted removes the item, shifts
    /// the tail back, clears the freed slot and rethrows.
    /// </summary>
    protected internal void SetItemAt(int index, Object value)
    {
        if (index >= 0 && index <= itemCount)
        {
            ValidateItem(value);
            bool handled = false;
            OnInserting(ref index, value, ref handled);
            if (handled) return;

            if (itemCount == items.Length) EnsureCapacity(itemCount + 1);
            if (index < itemCount) Array.Copy(items, index, items, index + 1, itemCount - index);

            items[index] = value;
            itemCount++;
            version++;

            try
            {
                OnInserted(index, value);
            }
            catch
            {
                itemCount--;
                if (index < itemCount) Array.Copy(items, index + 1, items, index, itemCount - index);
                items[itemCount] = null;
                version++;
                throw;
            }
        }
        else
        {
            throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// Appends at Count through the hooks and returns the new index, or -1 when OnInserting handled
    /// the add; a throwing OnInserted clears the last slot and rethrows.
    /// </summary>
    protected internal int AddUnique(Object value)
    {
        ValidateItem(value);

        bool handled = false;
        int index = itemCount;
        OnInserting(ref index, value, ref handled);
        if (handled) return -1;

        if (itemCount == items.Length) EnsureCapacity(itemCount + 1);
        items[index] = value;
        itemCount++;
        version++;

        try
        {
            OnInserted(index, value);
        }
        catch
        {
            itemCount--;
            items[itemCount] = null;
            version++;
            throw;
        }

        return index;
    }

    /// <summary>
    /// OnClearing runs while the items are still present, so a subclass can detach from them or
    /// cancel; OnCleared runs only after an actual clear.
    /// </summary>
    protected internal void ClearAll()
    {
        bool handled = false;
        OnClearing(ref handled);

        if (!handled)
        {
            items = new Object[0];
            itemCount = 0;
            version++;
            OnCleared();
        }
    }

    /// <summary>
    /// A value not in the list is ignored; a null one fails ValidateItem first.
    /// </summary>
    protected internal void RemoveItem(Object value)
    {
        ValidateItem(value);
        int index = FindIndex(value);
        if (index != -1) RemoveAtIndex(index);
    }

    /// <summary>
    /// OnSetting is the pre-removal hook here and may cancel; OnRemoved runs after the item is
    /// gone, and an exception from it does not restore the item.
    /// </summary>
    protected internal void RemoveAtIndex(int index)
    {
        if (index >= 0 && index < itemCount)
        {
            Object oldValue = items[index];
            bool handled = false;
            OnSetting(index, oldValue, ref handled);
            if (handled) return;

            itemCount--;
            if (index < itemCount) Array.Copy(items, index + 1, items, index, itemCount - index);
            items[itemCount] = null;
            version++;

            OnRemoved(index, oldValue);
        }
        else
        {
            throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// Index must name an existing item; if OnReplaced throws, the old value is put back before
    /// rethrowing.
    /// </summary>
    protected internal void ReplaceItem(int index, Object value)
    {
        if (index >= 0 && index < itemCount)
        {
            ValidateItem(value);
            Object oldValue = items[index];
            bool handled = false;
            OnReplacing(index, oldValue, value, ref handled);
            if (handled) return;

            items[index] = value;
            version++;

            try
            {
                OnReplaced(index, oldValue, value);
            }
            catch
            {
                items[index] = oldValue;
                throw;
            }
        }
        else
        {
            throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// The IList entry points go through these wrappers, which throw NotSupportedException when IsReadOnly()
    /// or IsFixedSize() is true. SetAt checks only IsReadOnly().
    /// </summary>
    protected int AddChecked(Object value)
    {
        if (IsReadOnly() || IsFixedSize()) throw new NotSupportedException();
        return AddUnique(value);
    }

    protected void ClearChecked()
    {
        if (IsReadOnly() || IsFixedSize()) throw new NotSupportedException();
        ClearAll();
    }

    protected void InsertChecked(int index, Object value)
    {
        if (IsReadOnly() || IsFixedSize()) throw new NotSupportedException();
        SetItemAt(index, value);
    }

    protected void RemoveChecked(Object value)
    {
        if (IsReadOnly() || IsFixedSize()) throw new NotSupportedException();
        RemoveItem(value);
    }

    protected void RemoveAtChecked(int index)
    {
        if (IsReadOnly() || IsFixedSize()) throw new NotSupportedException();
        RemoveAtIndex(index);
    }

    protected void SetAt(int index, Object value)
    {
        if (IsReadOnly()) throw new NotSupportedException();
        ReplaceItem(index, value);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new ObjectListEnumerator(this);
    }
    /// <summary>
    /// Snapshots version at creation; any later change, including one made before Reset, makes
    /// MoveNext throw.
    /// </summary>
    private class ObjectListEnumerator : IEnumerator
    {
        internal ObjectListEnumerator(ObjectListBase owner)
        {
            this.owner = owner;
            index = -1;
            expectedVersion = owner.version;
        }
        public bool MoveNext()
        {
            if (expectedVersion != owner.version) throw new InvalidOperationException();

            if (index < owner.itemCount - 1)
            {
                index++;
                return true;
            }
            else
            {
                // Parks at Count after the end so Current throws through GetItem, as it does at -1
                // before the first MoveNext.
                index = owner.itemCount;
                return false;
            }
        }
        public void Reset()
        {
            index = -1;
        }
        Object IEnumerator.Current
        {
            get
            {
                return owner.GetItem(index);
            }
        }

        readonly ObjectListBase owner;
        int index;
        readonly int expectedVersion;
    }

    #endregion

    #region Protected Properties

    public int Count
    {
        get
        {
            return itemCount;
        }
    }

    /// <summary>
    /// Reported as false regardless of the IsReadOnly() and IsFixedSize() methods that the checked
    /// wrappers consult.
    /// </summary>
    bool IList.IsFixedSize
    {
        get
        {
            return false;
        }
    }

    bool IList.IsReadOnly
    {
        get
        {
            return false;
        }
    }

    public bool IsSynchronized
    {
        get
        {
            return items.IsSynchronized;
        }
    }

    public object SyncRoot
    {
        get
        {
            return syncRoot;
        }
    }

    #endregion

    #region Array

    /// <summary>
    /// Returns the live backing array itself, including null slots past Count; NotifyingList walks
    /// it when clearing.
    /// </summary>
    protected Array GetItemsArray()
    {
        return items;
    }

    /// <summary>
    /// Setting goes through SetAt to ReplaceItem, so it replaces an existing item and does not
    /// append at Count.
    /// </summary>
    object IList.this[int index]
    {
        get
        {
            return GetItem(index);
        }
        set
        {
            SetAt(index, value);
        }
    }

    #endregion

    #region Public / Internal Methods

    int IList.Add(object value)
    {
        return AddChecked(value);
    }

    void IList.Clear()
    {
        ClearChecked();
    }

    bool IList.Contains(object value)
    {
        return HasItem(value);
    }

    int IList.IndexOf(object value)
    {
        return FindIndex(value);
    }

    void IList.Insert(int index, object value)
    {
        InsertChecked(index, value);
    }

    void IList.Remove(object value)
    {
        RemoveChecked(value);
    }

    void IList.RemoveAt(int index)
    {
        RemoveAtChecked(index);
    }

    #endregion

    #region Optional Methods

    /// <summary>
    /// Hooks default to doing nothing; those taking handled can cancel the pending change by
    /// setting it to true.
    /// </summary>
    protected virtual void OnClearing(ref bool handled)
    {
    }

    protected virtual void OnCleared()
    {
    }

    protected virtual void OnInserting(ref int index, Object value, ref bool handled)
    {
    }

    protected virtual void OnInserted(int index, Object value)
    {
    }

    protected virtual void OnSetting(int index, Object value, ref bool handled)
    {
    }

    protected virtual void OnRemoved(int index, Object value)
    {
    }

    protected virtual void OnReplacing(int index, Object oldValue, Object newValue, ref bool handled)
    {
    }

    protected virtual void OnReplaced(int index, Object oldValue, Object newValue)
    {
    }

    /// <summary>
    /// The default rule rejects null; the insert, add, remove-by-value and replace paths call it
    /// before any hook.
    /// </summary>
    protected virtual void ValidateItem(Object value)
    {
        if (value == null) throw new ArgumentNullException("value");
    }

    #endregion
}
