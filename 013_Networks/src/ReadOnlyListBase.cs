/*
 * Base for read-only lists: a subclass supplies Count, and items are read through GetItem, which
 * enumeration and the non-generic indexer use. Each search delegates to SearchHelpers; the range
 * variants first cut a sub-list with GetRange and shift a non-negative result back to an index in
 * the whole list. The mutating IList and IList<T> members here throw NotSupportedException through
 * ThrowReadOnly, and the non-generic interface reports a fixed-size, read-only list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Implements a simple abstract collection class. Only a few methods require override.
/// </summary>
[Serializable]
[DefaultMember("Item")]
internal abstract class ReadOnlyListBase<T> : SequenceBase<T>, IList<T>, IList
{
    #region 访问器

    /// <summary>
    /// Re-declared abstract so each subclass supplies the count that enumeration and the from-index
    /// searches rely on.
    /// </summary>
    public abstract override int Count { get; }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyListBase{T}"/> class.
    /// </summary>
    protected ReadOnlyListBase()
    {

    }


    /// <summary>
    /// Always throws, so members that call it never return normally.
    /// </summary>
    private void ThrowReadOnly()
    {
        throw new NotSupportedException(string.Format(ErrorMessages2.f, TypeNameHelper.a(GetType())));
    }


    #region 属性

    T IList<T>.this[int index]
    {
        get { throw new NotImplementedException(ErrorMessages2.j); }
        set { this.ThrowReadOnly(); }
    }
    #endregion



    #region 成员


    /// <summary>
    /// Count is read once when enumeration starts, so the loop visits indices 0 to that count minus
    /// 1 even if Count later changes.
    /// </summary>
    public override IEnumerator<T> GetEnumerator()
    {
        int count = this.Count;
        for (int i = 0; i < count; i++)
        {
            yield return this.GetItem(i);
        }
    }



    public override bool Contains(T item)
    {
        // Goes through the virtual IndexOf, so overriding IndexOf also changes what Contains
        // finds.
        return IndexOf(item) >= 0;
    }

    public virtual void CopyToArray(T[] array)
    {
        this.CopyTo(array, 0);
    }

    public override void CopyTo(T[] array, int arrayIndex)
    {
        base.CopyTo(array, arrayIndex);
    }

    public virtual void CopyRangeTo(int index, T[] array, int arrayIndex, int length)
    {
        // Cuts a sub-list first; e.g. index 2 and length 3 copy items 2, 3 and 4 into array
        // starting at arrayIndex.
        this.GetRange(index, length).CopyTo(array, arrayIndex);
    }
    #endregion

    #region 查找方法








    /// <summary>
    /// 线性查找第一个符合条件的元素
    /// </summary>
    public virtual T Find(Predicate<T> match)
    {
        return SearchHelpers.f<T>(this, match);
    }


    /// <summary>
    /// 尝试查找第一个符合条件的元素
    /// </summary>
    public virtual bool TryFind(Predicate<T> match, out T result)
    {
        return SearchHelpers.b<T>(this, match, out result);
    }


    /// <summary>
    /// 从尾部线性查找第一个元素
    /// </summary>
    public virtual T FindLast(Predicate<T> match)
    {
        return SearchHelpers.e<T>((IEnumerable<T>)this, match);
    }

    /// <summary>
    /// 尝试从尾部查找第一个符合条件的元素
    /// </summary>
    public virtual bool TryFindLast(Predicate<T> match, out T result)
    {
        return SearchHelpers.a<T>(this, match, out result);
    }




    /// <summary>
    /// 线性查找第一个匹配的索引位置
    /// </summary>
    /// <returns>索引</returns>
    public virtual int FindIndex(Predicate<T> match)
    {
        return SearchHelpers.e<T>(this, match);
    }

    /// <summary>
    /// 从指定起始位置开始线性查找第一个匹配的索引位置
    /// </summary>
    /// <param name="startIndex">起始位置</param> 
    /// <returns>索引</returns>
    public virtual int FindIndexFrom(int startIndex, Predicate<T> match)
    {
        // Searches items startIndex to Count-1; a hit at sub-list position 2 with startIndex 3
        // maps back to 5, and any negative result becomes -1.
        int result = SearchHelpers.e<T>(GetRange(startIndex, this.Count - startIndex), match);

        if (result < 0)
        {
            return -1;
        }

        return result + startIndex;
    }

    /// <summary>
    /// 从指定索引位置查找指定数量的可匹配的索引位置
    /// </summary>
    /// <returns>索引</returns>
    public virtual int FindIndexInRange(int startIndex, int count, Predicate<T> match)
    {
        // Same shift as FindIndexFrom, over count items starting at startIndex.
        int result = SearchHelpers.e<T>(GetRange(startIndex, count), match);

        if (result < 0)
        {
            return -1;
        }

        return result + startIndex;
    }


    /// <summary>
    /// 从尾部查找第一个匹配的索引位置
    /// </summary>
    /// <returns>索引</returns>
    public virtual int FindLastIndex(Predicate<T> match)
    {
        return SearchHelpers.d<T>(this, match);
    }

    /// <summary>
    /// 查找指定结束之前的第一个匹配的索引
    /// </summary>
    /// <returns>索引</returns>
    public virtual int FindLastIndexFrom(int endIndex, Predicate<T> match)
    {
        // The sub-list starts at 0, so its indices already equal list indices; endIndex is
        // inclusive, hence endIndex + 1 items.
        return SearchHelpers.d<T>(GetRange(0, endIndex + 1), match);
    }



    /// <summary>
    /// 从指定索引位置查找指定数量的可匹配的索引位置
    /// </summary>
    /// <returns>索引</returns>
    public virtual int FindLastIndexInRange(int endIndex, int count, Predicate<T> match)
    {
        // The window ends at endIndex inclusive; e.g. endIndex 9 and count 4 search items 6 to 9,
        // and a hit at sub-list position 1 returns 7.
        int result = SearchHelpers.d<T>(GetRange(endIndex - count + 1, count), match);
        if (result >= 0)
        {
            return result + endIndex - count + 1;
        }

        return -1;
    }


    /// <summary>
    /// 从头部查找指定值的索引
    /// </summary>
    public virtual int IndexOf(T item)
    {
        // Matches with the default equality comparer for T, so T's Equals decides.
        return SearchHelpers.c(this, item, EqualityComparer<T>.Default);
    }

    /// <summary>
    /// 从指定的索引处查找指定值的索引
    /// </summary>
    public virtual int IndexOfFrom(T item, int startIndex)
    {
        // Window runs from startIndex to the end of the list, and a hit is shifted by startIndex.
        int result = SearchHelpers.c(GetRange(startIndex, this.Count - startIndex), item, EqualityComparer<T>.Default);

        if (result >= 0)
        {
            return result + startIndex;
        }

        return -1;
    }


    /// <summary>
    /// 从指定的索引处查找指定值的索引
    /// </summary>
    public virtual int IndexOfInRange(T item, int startIndex, int count)
    {
        int result = SearchHelpers.c(GetRange(startIndex, count), item, EqualityComparer<T>.Default);
        if (result >= 0)
        {
            return result + startIndex;
        }

        return -1;
    }



    /// <summary>
    /// 从尾部查找指定值的索引
    /// </summary>
    public virtual int LastIndexOf(T item)
    {
        return SearchHelpers.b(this, item, EqualityComparer<T>.Default);
    }



    /// <summary>
    /// 查找指定结束之前的指定值的索引
    /// </summary>
    public virtual int LastIndexOfFrom(T item, int endIndex)
    {
        // The window starts at 0, so the result is returned without a shift.
        int result = SearchHelpers.b(GetRange(0, endIndex + 1), item, EqualityComparer<T>.Default);

        return result;
    }


    /// <summary>
    /// 从指定索引位置查找指定数量的可匹配的索引位置
    /// </summary>
    public virtual int LastIndexOfInRange(T item, int endIndex, int count)
    {
        // Same window and shift as FindLastIndexInRange.
        int result = SearchHelpers.b(GetRange(endIndex - count + 1, count), item, EqualityComparer<T>.Default);
        if (result >= 0)
        {
            return result + endIndex - count + 1;
        }

        return -1;
    }


    /// <summary>
    /// 截取指定索引和数量的的序列
    /// </summary>
    public virtual IList<T> GetRange(int index, int count)
    {
        // Every range search and CopyRangeTo cut their sub-list here, so an override changes how
        // each range is taken.
        return SearchHelpers.a(this, index, count);
    }
    #endregion

    #region IList<T> 成员

    void IList<T>.Insert(int index, T item)
    {
        this.ThrowReadOnly();
    }

    void IList<T>.RemoveAt(int index)
    {
        this.ThrowReadOnly();
    }
    #endregion

    #region IList 成员

    int System.Collections.IList.Add(object value)
    {
        this.ThrowReadOnly();
        // Never reached, because ThrowReadOnly always throws; the method still needs an int on
        // every path.
        return -1;
    }

    void System.Collections.IList.Clear()
    {
        this.ThrowReadOnly();
    }

    bool System.Collections.IList.Contains(object value)
    {
        // A value of another type cannot be in the list, so this gives false without searching;
        // null is passed on to the typed Contains.
        if (!(value is T) && value != null)
        {
            return false;
        }

        return Contains((T)value);
    }

    int System.Collections.IList.IndexOf(object value)
    {
        // Same type test as Contains, giving -1 for a value of another type.
        if (!(value is T) && value != null)
        {
            return -1;
        }

        return IndexOf((T)value);
    }

    void System.Collections.IList.Insert(int index, object value)
    {
        this.ThrowReadOnly();
    }

    bool System.Collections.IList.IsFixedSize
    {
        // Fixed size and read-only let non-generic callers check before trying to change the list.
        get { return true; }
    }

    bool System.Collections.IList.IsReadOnly
    {
        get { return true; }
    }

    void System.Collections.IList.Remove(object value)
    {
        this.ThrowReadOnly();
    }

    void System.Collections.IList.RemoveAt(int index)
    {
        this.ThrowReadOnly();
    }

    object System.Collections.IList.this[int index]
    {
        get
        {
            return this.GetItem(index);
        }
        set
        {
            this.ThrowReadOnly();
        }
    }
    #endregion
}
