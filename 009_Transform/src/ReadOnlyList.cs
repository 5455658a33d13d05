[global::System.Serializable]
internal abstract partial class ReadOnlyList<T> : CollectionBase<T>, global::System.Collections.Generic.IList<T>,
    global::System.Collections.IList {
    /// <summary>
    /// Derived classes supply the element count; enumeration and the tail searches read it.
    /// </summary>
    public abstract override int Count {
        get;
    }
    protected ReadOnlyList() {
    }
    /// <summary>
    /// Every mutating member funnels here. The message is ErrorMessages.f formatted with the string
    /// that HashHelper.GetBaseTypeName returns for the runtime type.
    /// </summary>
    private void ThrowNotSupported() {
        throw new global::System.NotSupportedException(string.Format(ErrorMessages.f, HashHelper.GetBaseTypeName(this.GetType())));
    }
    /// <summary>
    /// Reads through an IList&lt;T&gt; reference throw NotImplementedException; the setter rejects
    /// writes like the other mutators.
    /// </summary>
    T global::System.Collections.Generic.IList<T>.this[int index] {
        get {
            throw new global::System.NotImplementedException(ErrorMessages.j);
        }
        set {
            this.ThrowNotSupported();
        }
    }
    /// <summary>
    /// Count is read once before the loop, so the enumerator yields indices 0 to count-1 as sized
    /// at the start and fetches each element by index only when it is requested.
    /// </summary>
    public override global::System.Collections.Generic.IEnumerator<T> GetEnumerator() {
        int count = this.Count;
        for (int index = 0; index < count; index++)
            yield return this[index];
    }
    public override bool Contains(T item) {
        return this.IndexOf(item) >= 0;
    }
    /// <summary>
    /// Copies the whole list to the start of array.
    /// </summary>
    public virtual void CopyAll(T[] array) {
        this.CopyTo(array, 0);
    }
    public override void CopyTo(T[] array, int arrayIndex) {
        base.CopyTo(array, arrayIndex);
    }
    /// <summary>
    /// Copies count items from index by copying the GetRange sub-list into array at arrayIndex.
    /// </summary>
    public virtual void CopyRange(int index, T[] array, int arrayIndex, int count) {
        this.GetRange(index, count).CopyTo(array, arrayIndex);
    }
    /// <summary>
    /// The casts to IEnumerable&lt;T&gt; select that CollectionSearch overload; the index searches
    /// below pass this uncast and get int results.
    /// </summary>
    public virtual T Find(global::System.Predicate<T> match) {
        return CollectionSearch.f((global::System.Collections.Generic.IEnumerable<T>) this, match);
    }
    public virtual bool TryFind(global::System.Predicate<T> match, out T result) {
        return CollectionSearch.b((global::System.Collections.Generic.IEnumerable<T>) this, match, out result);
    }
    public virtual T FindLast(global::System.Predicate<T> match) {
        return CollectionSearch.e((global::System.Collections.Generic.IEnumerable<T>) this, match);
    }
    public virtual bool TryFindLast(global::System.Predicate<T> match, out T result) {
        return CollectionSearch.a((global::System.Collections.Generic.IEnumerable<T>) this, match, out result);
    }
    public virtual int FindIndex(global::System.Predicate<T> match) {
        return CollectionSearch.e(this, match);
    }
    /// <summary>
    /// Searches the tail from startIndex and maps a hit back to a whole-list index. With startIndex
    /// 3, a hit at 2 in the tail is item 5. A negative result becomes -1.
    /// </summary>
    public virtual int FindIndexFrom(int startIndex, global::System.Predicate<T> match) {
        var index = CollectionSearch.e(this.GetRange(startIndex, this.Count - startIndex), match);
        if (index >= 0)
            return index + startIndex;
        return -1;
    }
    /// <summary>
    /// Uses the same shift for a window of count items starting at startIndex.
    /// </summary>
    public virtual int FindIndexInRange(int startIndex, int count, global::System.Predicate<T> match) {
        var index = CollectionSearch.e(this.GetRange(startIndex, count), match);
        if (index >= 0) {
            return index + startIndex;
        }
        return -1;
    }
    public virtual int FindLastIndex(global::System.Predicate<T> match) {
        return CollectionSearch.d(this, match);
    }
    /// <summary>
    /// The range starts at zero, so its indices already match the whole list and need no shift.
    /// </summary>
    public virtual int FindLastIndexFrom(int startIndex, global::System.Predicate<T> match) {
        return CollectionSearch.d(this.GetRange(0, startIndex + 1), match);
    }
    /// <summary>
    /// startIndex is the last position searched, so the window begins at startIndex - count + 1.
    /// With startIndex 9 and count 4 the window is 6..9, and a hit at 1 maps to 7.
    /// </summary>
    public virtual int FindLastIndexInRange(int startIndex, int count, global::System.Predicate<T> match) {
        var index = CollectionSearch.d(this.GetRange(startIndex - count + 1, count), match);
        if (index >= 0)
            return index + startIndex - count + 1;
        return -1;
    }
    /// <summary>
    /// Matches use EqualityComparer&lt;T&gt;.Default, so IEquatable&lt;T&gt; or an Equals override
    /// on T decides equality.
    /// </summary>
    public virtual int IndexOf(T item) {
        return CollectionSearch.c(this, item, global::System.Collections.Generic.EqualityComparer<T>.Default);
    }
    /// <summary>
    /// Uses the same tail-and-shift scheme as FindIndexFrom.
    /// </summary>
    public virtual int IndexOfFrom(T item, int startIndex) {
        var index = CollectionSearch.c(this.GetRange(startIndex, this.Count - startIndex), item, global::System.Collections.Generic.EqualityComparer<T>.Default);
        if (index >= 0)
            return index + startIndex;
        return -1;
    }
    public virtual int IndexOfInRange(T item, int startIndex, int count) {
        var index = CollectionSearch.c(this.GetRange(startIndex, count), item, global::System.Collections.Generic.EqualityComparer<T>.Default);
        if (index >= 0) {
            return index + startIndex;
        } else {
            return -1;
        }
    }
    public virtual int LastIndexOf(T item) {
        return CollectionSearch.b(this, item, global::System.Collections.Generic.EqualityComparer<T>.Default);
    }
    /// <summary>
    /// No shift is needed because the range starts at index 0.
    /// </summary>
    public virtual int LastIndexOfFrom(T item, int startIndex) {
        var index = CollectionSearch.b(this.GetRange(0, startIndex + 1), item, global::System.Collections.Generic.EqualityComparer<T>.Default);
        return index;
    }
    /// <summary>
    /// The window ends at startIndex, as in FindLastIndexInRange.
    /// </summary>
    public virtual int LastIndexOfInRange(T item, int startIndex, int count) {
        var index = CollectionSearch.b(this.GetRange(startIndex - count + 1, count), item, global::System.Collections.Generic.EqualityComparer<T>.Default);
        if (index >= 0) {
            return index + startIndex - count + 1;
        } else {
            return -1;
        }
    }
    /// <summary>
    /// Every From and InRange search and CopyRange slices through this, so an override changes all
    /// of them.
    /// </summary>
    public virtual global::System.Collections.Generic.IList<T> GetRange(int index, int count) {
        return CollectionSearch.a(this, index, count);
    }
    void global::System.Collections.Generic.IList<T>.Insert(int index, T item) {
        this.ThrowNotSupported();
    }
    void global::System.Collections.Generic.IList<T>.RemoveAt(int index) {
        this.ThrowNotSupported();
    }
    int global::System.Collections.IList.Add(object value) {
        this.ThrowNotSupported();
        return -1;
    }
    void global::System.Collections.IList.Clear() {
        this.ThrowNotSupported();
    }
    /// <summary>
    /// Values of type T use the typed search. Any other non-null object cannot be in the list, so
    /// it gives false without searching. Null falls through to the typed search as (T)null.
    /// </summary>
    bool global::System.Collections.IList.Contains(object value) {
        if (value is T)
            return this.Contains((T) value);
        if (value != null)
            return false;
        return this.Contains((T) value);
    }
    /// <summary>
    /// Uses the same type filter as Contains, returning -1 for non-null values of another type.
    /// </summary>
    int global::System.Collections.IList.IndexOf(object value) {
        if (value is T)
            return this.IndexOf((T) value);
        if (value != null)
            return -1;
        return this.IndexOf((T) value);
    }
    void global::System.Collections.IList.Insert(int index, object value) {
        this.ThrowNotSupported();
    }
    /// <summary>
    /// Both flags are fixed at true, matching mutators that throw NotSupportedException.
    /// </summary>
    bool global::System.Collections.IList.IsFixedSize {
        get {
            return true;
        }
    }
    bool global::System.Collections.IList.IsReadOnly {
        get {
            return true;
        }
    }
    void global::System.Collections.IList.Remove(object value) {
        this.ThrowNotSupported();
    }
    void global::System.Collections.IList.RemoveAt(int index) {
        this.ThrowNotSupported();
    }
    /// <summary>
    /// Reads forward to the class's own indexer; writes are rejected.
    /// </summary>
    object global::System.Collections.IList.this[int index] {
        get {
            return this[index];
        }
        set {
            this.ThrowNotSupported();
        }
    }
}
