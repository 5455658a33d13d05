/*
 * A base for read-only lists: a subclass supplies Count and an indexer, and enumeration, Contains
 * and every search here are built on those two through SequenceSearch. Each mutating member of
 * IList<TItem> and IList throws NotSupportedException through NotSupported. Range searches call
 * GetRange to get a sub-list, search it, then map the sub-list index back to an index in the whole
 * list. The base indexer getter throws NotImplementedException, so a subclass must override it or
 * enumeration and every search fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
internal abstract class ReadOnlyListBase<TItem> : GenericCollectionBase<TItem>, IList<TItem>, IList
{
    public override abstract int Count { get; }

    protected ReadOnlyListBase() { }
    
    /// <summary>
    /// Formats the runtime type's name into the read-only message, so the error names the concrete
    /// subclass rather than this base.
    /// </summary>
    private void NotSupported()
    {
        throw new NotSupportedException(string.Format(ErrorMessages.ReadOnlyCollection, TypeNameHelper.GetTypeName(this.GetType())));
    }

    #region IList<TItem>
    public virtual TItem this[int index]
    {
        // Subclasses must override this getter; GetEnumerator, the searches and the non-generic
        // indexer all read items through it.
        get { throw new NotImplementedException(ErrorMessages.NotImplemented); }
        set { this.NotSupported(); }
    }

    public override IEnumerator<TItem> GetEnumerator()
    {
        // Count is read once, before the loop, so the loop runs over the item count taken at the
        // start.
        for (int i = 0, count = this.Count; i < count; i++)
        {
            yield return this[i];
        }
    }

    public override bool Contains(TItem item)
    {
        // Goes through the virtual IndexOf with the default equality comparer, so a subclass that
        // overrides IndexOf also changes Contains.
        return this.IndexOf(item) >= 0;
    }

    public virtual void CopyAllTo(TItem[] targetArray)
    {
        this.CopyTo(targetArray, 0);
    }

    public override void CopyTo(TItem[] array, int arrayIndex)
    {
        base.CopyTo(array, arrayIndex);
    }

    public virtual void CopyRangeTo(int srcIndex, TItem[] targetArray, int tgtIndex, int count)
    {
        this.GetRange(srcIndex, count).CopyTo(targetArray, tgtIndex);
    }

    public virtual TItem Find(Predicate<TItem> predicate)
    {
        return SequenceSearch.Find<TItem>((IEnumerable<TItem>)this, predicate);
    }

    public virtual bool TryFind(Predicate<TItem> predicate, out TItem matchItem)
    {
        return SequenceSearch.TryFind<TItem>((IEnumerable<TItem>)this, predicate, out matchItem);
    }

    public virtual TItem FindLast(Predicate<TItem> predicate)
    {
        return SequenceSearch.FindLast<TItem>((IEnumerable<TItem>)this, predicate);
    }

    public virtual bool TryFindLast(Predicate<TItem> predicate, out TItem matchItem)
    {
        return SequenceSearch.TryFindLast<TItem>((IEnumerable<TItem>)this, predicate, out matchItem);
    }

    public virtual int FindIndex(Predicate<TItem> predicate)
    {
        return SequenceSearch.FindIndex<TItem>((IList<TItem>)this, predicate);
    }

    public virtual int FindIndexFrom(int startIndex, Predicate<TItem> predicate)
    {
        // The sub-list runs from startIndex to the end and its indexes start at zero, so
        // startIndex is added back. Example: Count 10, startIndex 3 gives a 7-item range; a match
        // at sub-index 2 returns 5.
        int num = SequenceSearch.FindIndex<TItem>(this.GetRange(startIndex, (this.Count - startIndex)), predicate);
        return ((num < 0) ? -1 : (num + startIndex));
    }

    public virtual int FindIndexInRange(int startIndex, int count, Predicate<TItem> predicate)
    {
        int num = SequenceSearch.FindIndex<TItem>(this.GetRange(startIndex, count), predicate);
        return ((num < 0) ? -1 : (num + startIndex));
    }

    public virtual int FindLastIndex(Predicate<TItem> predicate)
    {
        return SequenceSearch.FindLastIndex<TItem>((IList<TItem>)this, predicate);
    }

    public virtual int FindLastIndexFrom(int startIndex, Predicate<TItem> predicate)
    {
        // startIndex is inclusive and the search runs backward from it, so the range is the prefix
        // 0..startIndex; prefix indexes already match the whole list's indexes, so no shift is
        // applied.
        return SequenceSearch.FindLastIndex<TItem>(this.GetRange(0, (startIndex + 1)), predicate);
    }

    public virtual int FindLastIndexInRange(int startIndex, int count, Predicate<TItem> predicate)
    {
        // The range ends at startIndex and reaches count items back. Example: startIndex 9, count
        // 4 searches items 6..9; a match at sub-index 1 maps to 1 + 9 - 3 = 7.
        int num = SequenceSearch.FindLastIndex<TItem>(this.GetRange((startIndex - (count - 1)), count), predicate);
        return ((num >= 0) ? ((num + startIndex) - (count - 1)) : -1);
    }

    public virtual int IndexOf(TItem item)
    {
        return SequenceSearch.IndexOf<TItem>((IList<TItem>)this, item, (IEqualityComparer<TItem>)EqualityComparer<TItem>.Default);
    }

    public virtual int IndexOfFrom(TItem item, int startIndex)
    {
        int num = SequenceSearch.IndexOf<TItem>(this.GetRange(startIndex, (this.Count - startIndex)), item, (IEqualityComparer<TItem>)EqualityComparer<TItem>.Default);
        return ((num >= 0) ? (num + startIndex) : -1);
    }

    public virtual int IndexOfInRange(TItem item, int startIndex, int count)
    {
        int num = SequenceSearch.IndexOf<TItem>(this.GetRange(startIndex, count), item, (IEqualityComparer<TItem>)EqualityComparer<TItem>.Default);
        return ((num >= 0) ? (num + startIndex) : -1);
    }

    public virtual int LastIndexOf(TItem item)
    {
        return SequenceSearch.LastIndexOf<TItem>((IList<TItem>)this, item, (IEqualityComparer<TItem>)EqualityComparer<TItem>.Default);
    }

    public virtual int LastIndexOfFrom(TItem item, int startIndex)
    {
        // Same prefix range as FindLastIndexFrom, so a found index needs no shift and -1 passes
        // through unchanged.
        int num = SequenceSearch.LastIndexOf<TItem>(this.GetRange(0, (startIndex + 1)), item, (IEqualityComparer<TItem>)EqualityComparer<TItem>.Default);
        return num;
    }

    public virtual int LastIndexOfInRange(TItem item, int startIndex, int count)
    {
        int num = SequenceSearch.LastIndexOf<TItem>(this.GetRange((startIndex - (count - 1)), count), item, (IEqualityComparer<TItem>)EqualityComparer<TItem>.Default);
        return ((num >= 0) ? ((num + startIndex) - (count - 1)) : -1);
    }

    public virtual IList<TItem> GetRange(int startIndex, int count)
    {
        return SequenceSearch.GetRange<TItem>((IList<TItem>)this, startIndex, count);
    }

    void IList<TItem>.Insert(int index, TItem item) { this.NotSupported(); }
    void IList<TItem>.RemoveAt(int index) { this.NotSupported(); }
    #endregion

    #region IList
    /// <summary>
    /// The return is never reached, because NotSupported always throws.
    /// </summary>
    int IList.Add(object value) { this.NotSupported(); return -1; }
    void IList.Clear() { this.NotSupported(); }
    /// <summary>
    /// Null is passed on only when TItem can hold null; a value of any other type returns false
    /// instead of failing the cast.
    /// </summary>
    bool IList.Contains(object value) { return (value is TItem || (value == null && default(TItem) == null)) ? this.Contains((TItem)value) : false; }
    int IList.IndexOf(object value) { return (value is TItem || (value == null && default(TItem) == null)) ? this.IndexOf((TItem)value) : -1; }
    void IList.Insert(int index, object value) { this.NotSupported(); }
    bool IList.IsFixedSize { get { return true; } }
    bool IList.IsReadOnly { get { return true; } }
    void IList.Remove(object value) { this.NotSupported(); }
    void IList.RemoveAt(int index) { this.NotSupported(); }
    /// <summary>
    /// The getter returns the typed indexer's value as object; the setter throws like every other
    /// mutator.
    /// </summary>
    object IList.this[int index] { get { return this[index]; } set { this.NotSupported(); } }
    #endregion
}
