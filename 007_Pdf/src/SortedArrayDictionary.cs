/*
 * Keeps a key-ordered dictionary by pairing a sorted key array with a hash dictionary that holds
 * the values: the array gives binary search and access by position, and the hash map gives lookups
 * by key. An insert binary-searches the array for its slot, shifts later keys right and stores the
 * value in the map, while a removal shifts keys left and drops the map entry, so the first count
 * array slots and the map's keys stay in step. Each mutation bumps a version counter that
 * enumerators compare against, and they throw when the collection changed under them. Nested
 * helpers expose the keys as a live read-only list and the values as a sorted snapshot rebuilt on
 * each GetValues call. A wrapper takes a lock on a shared root around each call to a wrapped
 * instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;

using Valrozo;
using Valrozo.Core.Properties;

internal partial class SortedArrayDictionary<TKey, TValue> : IDictionary<TKey, TValue>, ICloneable
{

    /// <summary>
    /// Starts with 16 key slots and the default comparer, which orders keys by their own
    /// IComparable implementation.
    /// </summary>
    public SortedArrayDictionary()
    {
        keys = new TKey[ 16 ];
        dict = new Dictionary<TKey, TValue>( 16 );
        comparer = Comparer<TKey>.Default;
    }

    public SortedArrayDictionary
        ( IComparer<TKey> comparer )
        : this()
    {
        // A null comparer is ignored, so the default comparer set by the chained constructor stays
        // in place.
        if ( comparer != null )
        {
            this.comparer = comparer;
        }
    }

    public SortedArrayDictionary
        ( IDictionary<TKey, TValue> dictionary )
        : this( dictionary, null )
    {
    }

    public SortedArrayDictionary
        ( int capacity )
    {
        // Zero is accepted and gives an empty key array. The first insert then grows it to 16
        // through EnsureCapacity.
        if ( capacity < 0 )
        {
            throw new ArgumentOutOfRangeException( Resources.SortedDictionaryInvalidCapacity);
        }

        keys = new TKey[ capacity ];
        dict = new Dictionary<TKey, TValue>( capacity );
        comparer = Comparer<TKey>.Default;
    }

    /// <summary>
    /// The chained constructor first allocates 16 slots and SetCapacity then resizes them. A
    /// negative capacity does not throw here: with count 0 it reaches the non-positive branch of
    /// SetCapacity and yields 16 slots.
    /// </summary>
    public SortedArrayDictionary
        ( IComparer<TKey> comparer, int capacity )
        : this( comparer )
    {
        SetCapacity( capacity );
    }

    #region Add

    /// <summary>
    /// Routes through the virtual two-argument Add, so an override such as the synchronized
    /// wrapper's also covers pairs.
    /// </summary>
    public virtual void Add
        ( KeyValuePair<TKey, TValue> pair )
    {
        Add( pair.Key, pair.Value );
    }

    public virtual void Add
        ( TKey key, TValue value )
    {
        // Null keys are rejected before the binary search, because the comparer could not order
        // them.
        if ( key == null )
        {
            throw new ArgumentNullException( Resources.ArgumentIsNull1Formatted.FormatWith( "Key") );
        }
        // A non-negative result means the comparer already finds an equal key. A negative result
        // is the bitwise complement of the insertion point, for example keys [2, 5, 9] with count
        // 3 and key 7 give ~2.
        int index = Array.BinarySearch( keys, 0, count, key, comparer );
        // A key is refused if either structure already has it. The hash map uses equality while
        // the array uses the comparer, and the two can disagree.
        if ( dict.ContainsKey( key ) == true || index >= 0 )
        {
            throw new ArgumentException( Resources.SortedDictionaryKey1Already1AddedFormatted.FormatWith( key ) );
        }
        // Complementing the negative search result recovers the insertion point: ~(~2) is 2, so 7
        // lands between 5 and 9.
        InsertKey( ~index, key, value );
    }

    #endregion Add

    #region Clear

    public virtual void Clear()
    {
        // The version bump makes any live enumerator throw on its next MoveNext.
        version++;
        // Both stores are replaced rather than emptied, so capacity drops back to 16 whatever it
        // had grown to.
        keys = new TKey[ 16 ];
        dict = new Dictionary<TKey, TValue>( 16 );
        count = 0;
    }

    #endregion Clear

    #region Clone

    /// <summary>
    /// Makes a shallow copy. Only the used key slots are copied into an array sized exactly to
    /// count, and the new hash map holds the same key and value references.
    /// </summary>
    public virtual object Clone()
    {
        // When count is 0 the copy starts with an empty key array, which EnsureCapacity grows to
        // 16 on the first insert.
        SortedArrayDictionary<TKey, TValue> copy = new SortedArrayDictionary<TKey, TValue>( this.count );
        Array.Copy( this.keys, 0, copy.keys, 0, this.count );
        copy.dict = new Dictionary<TKey, TValue>( this.dict );
        copy.count = this.count;
        // The version is carried over, but the cached key and value lists are not, so the copy
        // builds its own lazily.
        copy.version = this.version;
        copy.comparer = this.comparer;
        return copy;
    }

    /// <summary>
    /// Clones each value through ICloneable while sharing the key references. A value that does not
    /// implement ICloneable makes the cast throw InvalidCastException.
    /// </summary>
    public SortedArrayDictionary<TKey, TValue> DeepClone()
    {
        // The capacity constructor gives the copy the default comparer. Each Add then
        // binary-searches with that comparer while the keys arrive in this instance's sorted
        // order.
        SortedArrayDictionary<TKey, TValue> clone = new SortedArrayDictionary<TKey, TValue>( Count + 1 );
        for ( int i = 0; i < Count; i++ )
        {
            // IndexOfKey222 with an int returns the value stored at that sorted position.
            TValue value = (TValue) ( (ICloneable) this.IndexOfKey222( i ) ).Clone();
            // IndexOfValue2 with an int returns the key at that sorted position, so key and cloned
            // value stay paired.
            clone.Add( IndexOfValue2( i ), value );
        }
        return clone;
    }

    #endregion Clone

    #region Contains

    /// <summary>
    /// Answers from the hash map using key equality, without consulting the comparer or the array.
    /// </summary>
    public virtual bool ContainsKey
        ( TKey key )
    {
        return dict.ContainsKey( key );
    }

    public virtual bool HasKey2
        ( TKey key )
    {
        return dict.ContainsKey( key );
    }

    /// <summary>
    /// Checks whether any stored value matches. This scans the whole hash map, so the cost grows
    /// linearly with count.
    /// </summary>
    public virtual bool IndexOfKey222
        ( TValue value )
    {
        return dict.ContainsValue( value );
    }

    #endregion Contains

    #region CopyTo

    public virtual void CopyTo
        ( KeyValuePair<TKey, TValue>[] array, int arrayIndex )
    {
        if ( array == null )
        {
            throw new ArgumentNullException( Resources.ArgumentIsNull1Formatted.FormatWith(  "Array") );
        }
        // A single-dimensional array is required because the pairs are written with SetValue at a
        // single index.
        if ( array.Rank != 1 )
        {
            throw new ArgumentException();
        }
        if ( arrayIndex < 0 )
        {
            throw new ArgumentOutOfRangeException( Resources.SortedDictionaryIncorrectArrayIndex1Formatted.FormatWith( arrayIndex ) );
        }
        // Rejects arrays without room for every pair after arrayIndex. For example, with Count 3
        // and an array of length 5, arrayIndex 2 fits but 3 leaves only 2 slots and throws.
        if ( ( array.Length - arrayIndex ) < Count )
        {
            throw new ArgumentException();
        }

        // Pairs are written in the comparer's key order, not the hash map's order, with each value
        // looked up by its key.
        for ( int i = 0; i < Count; i++ )
        {
            TKey key = keys[ i ];
            KeyValuePair<TKey, TValue> pair = new KeyValuePair<TKey, TValue>( key, dict[ key ] );
            array.SetValue( pair, i + arrayIndex );
        }
    }

    #endregion CopyTo

    #region EnsureCapacity

    /// <summary>
    /// Grows by doubling: 16 slots become 32, and an empty array goes straight to 16. If the
    /// doubled size is still below the request, the request wins.
    /// </summary>
    private void EnsureCapacity
        ( int capacity )
    {
        int num = ( keys.Length == 0 ) ? 16 : ( keys.Length * 2 );
        if ( num < capacity )
        {
            num = capacity;
        }
        SetCapacity( num );
    }

    #endregion EnsureCapacity

    #region IndexOfKey222

    /// <summary>
    /// Returns the value at a sorted position by reading the key at that slot and then looking it
    /// up in the hash map.
    /// </summary>
    public virtual TValue IndexOfKey222
        ( int index )
    {
        // Only positions below count are valid. Slots beyond count are spare capacity holding
        // default keys.
        if ( ( index < 0 ) || ( index >= count ) )
        {
            throw new ArgumentOutOfRangeException( Resources.SortedDictionaryIndex1Formatted.FormatWith( index ) );
        }
        return dict[ keys[ index ] ];
    }

    #endregion IndexOfKey222

    #region GetEnumerator

    public virtual IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
    {
        // Enumerates the range from 0 up to count and captures the current version, so any later
        // mutation makes the enumerator throw.
        return new Enumerator<TKey, TValue>( this, 0, count );
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    #endregion GetEnumerator

    #region IndexOfValue2

    /// <summary>
    /// Returns the key at a sorted position, using the same bounds rule as the value accessor.
    /// </summary>
    public virtual TKey IndexOfValue2
        ( int index )
    {
        if ( ( index < 0 ) || ( index >= count ) )
        {
            throw new ArgumentOutOfRangeException( Resources.SortedDictionaryIndex1Formatted.FormatWith( index ) );
        }
        return keys[ index ];
    }

    #endregion IndexOfValue2

    #region GetKeys

    /// <summary>
    /// Creates the key list once and reuses it. It is a live view over the key array, so it
    /// reflects later inserts and removals.
    /// </summary>
    public virtual IList<TKey> GetKeys()
    {
        if ( keyList == null )
        {
            keyList = new KeyList<TKey, TValue>( this );
        }
        return keyList;
    }

    #endregion GetKeys

    #region GetValues

    /// <summary>
    /// The first call builds the value snapshot through the ValueList constructor, and every later
    /// call rebuilds it. Holders of an earlier returned list therefore see it refreshed whenever
    /// anyone calls this again.
    /// </summary>
    public virtual IList<TValue> GetValues()
    {
        if ( valueList == null )
        {
            valueList = new ValueList<TKey, TValue>( this );
        }
        else
        {
            valueList.LoadSortedValues();
        }
        return valueList;
    }

    #endregion GetValues

    #region IndexOf

    /// <summary>
    /// Finds a key's sorted position by binary search with the comparer, returning -1 instead of
    /// the complemented insertion point.
    /// </summary>
    public virtual int IndexOfKey222
        ( TKey key )
    {
        if ( key == null )
        {
            throw new ArgumentNullException( Resources.ArgumentIsNull1Formatted.FormatWith( "Key") );
        }
        int index = Array.BinarySearch( keys, 0, count, key, comparer );
        if ( index < 0 )
        {
            return -1;
        }
        return index;
    }

    /// <summary>
    /// Walks the hash map in its own order and, at the first value whose Equals matches, finds that
    /// key's slot with a linear search. When several keys share the value, the one returned is the
    /// first met in hash order, which is not necessarily the lowest sorted index.
    /// </summary>
    public virtual int IndexOfValue2
        ( TValue value )
    {
        foreach ( KeyValuePair<TKey, TValue> kvp in dict )
        {
            // Equals is called on the stored value, so a null stored value reached before a match
            // throws NullReferenceException.
            if ( kvp.Value.Equals( value ) )
            {
                return Array.IndexOf( keys, kvp.Key, 0, count );
            }
        }
        return -1;
    }

    #endregion IndexOf

    #region InsertKey

    /// <summary>
    /// The caller supplies the sorted insertion point. This method only makes room, places the key
    /// and records the value.
    /// </summary>
    private void InsertKey
        ( int index, TKey key, TValue val )
    {
        // Growth happens only when every slot is in use, so the shift below always has one free
        // slot to move into.
        if ( count == keys.Length )
        {
            EnsureCapacity( count + 1 );
        }
        if ( index < count )
        {
            // Array.Copy handles the overlap, moving keys index through count-1 up by one.
            // Inserting 7 at 2 into [2, 5, 9] moves 9 to slot 3.
            Array.Copy( keys, index, keys, index + 1, count - index );
        }

        keys[ index ] = key;
        dict[ key ] = val;

        count++;
        version++;
    }

    #endregion InsertKey

    #region RemoveKey2

    /// <summary>
    /// Returns false for an absent key rather than throwing, with the lookup done by binary search
    /// with the comparer.
    /// </summary>
    public virtual bool RemoveKey2
        ( TKey key )
    {
        int index = IndexOfKey222( key );
        if ( index >= 0 )
        {
            RemoveKey2( index );
            return true;
        }
        return false;
    }

    bool IDictionary<TKey, TValue>.Remove
        ( TKey key )
    {
        return RemoveKey2( key );
    }

    /// <summary>
    /// Removes by sorted position, shifting the later keys left over the gap and deleting the
    /// matching hash map entry.
    /// </summary>
    public virtual void RemoveKey2
        ( int index )
    {
        if ( ( index < 0 ) || ( index >= count ) )
        {
            throw new ArgumentOutOfRangeException( Resources.SortedDictionaryIndex1Formatted.FormatWith( index ) );
        }
        // Decrementing first makes count - index the number of keys after the removed one.
        // Removing index 0 from [2, 5, 9] sets count to 2 and shifts 2 keys, giving [5, 9, 9].
        count--;

        // The key is read after the decrement but before the shift, while its slot still holds it.
        TKey key = keys[ index ];
        Array.Copy( keys, index + 1, keys, index, count - index );
        // Clearing the now-unused last slot drops the stray duplicate, which in the example above
        // is the trailing 9.
        keys[ count ] = default( TKey );
        dict.Remove( key );
        version++;
    }

    #endregion RemoveKey2

    #region SetValueAt2

    /// <summary>
    /// Replaces the value at a sorted position while leaving the key order untouched. It still
    /// bumps the version, so open enumerators become invalid.
    /// </summary>
    public virtual void SetValueAt2
        ( int index, TValue value )
    {
        if ( ( index < 0 ) || ( index >= count ) )
        {
            throw new ArgumentOutOfRangeException( Resources.SortedDictionaryIndex1Formatted.FormatWith( index ) );
        }
        dict[ keys[ index ] ] = value;
        version++;
    }

    #endregion SetValueAt2

    #region Synchronized

    /// <summary>
    /// Returns a wrapper that locks the given dictionary's sync root around each of its overridden
    /// members.
    /// </summary>
    public static SortedArrayDictionary<TKey, TValue> IndexOfKey222
        ( SortedArrayDictionary<TKey, TValue> dictionary )
    {
        if ( dictionary == null )
        {
            throw new ArgumentNullException( Resources.ArgumentIsNull1Formatted.FormatWith( "dictionary") );
        }
        return new SynchronizedDictionary<TKey, TValue>( dictionary );
    }

    #endregion Synchronized

    #region TrimToSize

    /// <summary>
    /// Shrinks the key array to count. On an empty dictionary with 16 slots, SetCapacity(0) takes
    /// the non-positive branch and allocates 16 slots again.
    /// </summary>
    public virtual void TrimToSize()
    {
        SetCapacity( count );
    }

    #endregion TrimToSize

    #region TryGetValue

    /// <summary>
    /// Looks the key up twice, once for the presence check and once through the indexer. On a
    /// synchronized wrapper each of these takes the lock separately.
    /// </summary>
    public virtual bool TryGetValue
        ( TKey key, out TValue value )
    {
        if ( ContainsKey( key ) )
        {
            value = this[ key ];
            return true;
        }
        value = default( TValue );
        return false;
    }

    #endregion TryGetValue

    /// <summary>
    /// Reports the key array's length, meaning allocated slots rather than stored entries.
    /// </summary>
    public virtual int GetCapacity()
    {
        return keys.Length;
    }

    /// <summary>
    /// Resizes only the key array, because the hash map manages its own capacity.
    /// </summary>
    public virtual void SetCapacity
        ( int value )
    {
        if ( value != keys.Length )
        {
            // A capacity below count would drop keys, so it is refused.
            if ( value < count )
            {
                throw new ArgumentOutOfRangeException( Resources.SortedDictionaryInvalidCapacity );
            }
            // Reached only when count is 0, since larger counts were refused above. Any
            // non-positive request then yields 16 slots.
            if ( value <= 0 )
            {
                keys = new TKey[ 16 ];
            }
            else
            {
                TKey[] destinationArray = new TKey[ value ];
                if ( count > 0 )
                {
                    // Copies only the used prefix, because slots from count onward hold no live
                    // keys.
                    Array.Copy( keys, 0, destinationArray, 0, count );
                }
                keys = destinationArray;
            }
        }
    }

    public virtual int Count
    {
        get
        {
            return count;
        }
    }

    public virtual bool GetIsFixedSize()
    {
        return false;
    }

    public virtual bool IsReadOnly
    {
        get
        {
            return false;
        }
    }

    public virtual bool GetIsSynchronized()
    {
        return false;
    }

    public virtual IList<TKey> GetKeyCollection()
    {
        return GetKeys();
    }

    /// <summary>
    /// The instance itself serves as the lock object that a synchronized wrapper locks on.
    /// </summary>
    public virtual object GetSyncRoot()
    {
        return this;
    }

    public virtual IList<TValue> GetValueCollection()
    {
        return GetValues();
    }

    /// <summary>
    /// Presents the owner's keys as a read-only list. Reads go straight to the owner's key array,
    /// so the list always reflects its current contents.
    /// </summary>
    [Serializable]
    private class KeyList<TKey2, TValue2> : IList<TKey2>
    {
        internal KeyList
            ( SortedArrayDictionary<TKey2, TValue2> dictionary )
        {
            _dictionary = dictionary;
        }

        private SortedArrayDictionary<TKey2, TValue2> _dictionary;

        #region Add

        public virtual void Add
            ( TKey2 key )
        {
            throw new NotSupportedException();
        }

        #endregion Add

        #region Clear

        public virtual void Clear()
        {
            throw new NotSupportedException();
        }

        #endregion Clear

        #region Contains

        public virtual bool Contains
            ( TKey2 key )
        {
            // Uses the owner's hash map equality check rather than the comparer.
            return _dictionary.HasKey2( key );
        }

        #endregion Contains

        #region CopyTo

        /// <summary>
        /// Copies the owner's first Count keys in sorted order. A null array gets past the rank
        /// check and is then rejected by Array.Copy.
        /// </summary>
        public virtual void CopyTo
            ( TKey2[] array, int arrayIndex )
        {
            if ( ( array != null ) && ( array.Rank != 1 ) )
            {
                throw new ArgumentException();
            }
            Array.Copy( _dictionary.keys, 0, array, arrayIndex, _dictionary.Count );
        }

        #endregion CopyTo

        #region GetEnumerator

        public virtual IEnumerator<TKey2> GetEnumerator()
        {
            throw new NotSupportedException();
        }

        #endregion GetEnumerator

        #region IndexOf

        public virtual int IndexOf
            ( TKey2 key )
        {
            if ( key == null )
            {
                throw new ArgumentNullException( Resources.ArgumentIsNull1Formatted.FormatWith( "key") );
            }
            // Binary-searches the owner's live key array with the owner's comparer, mapping a miss
            // to -1.
            int num = Array.BinarySearch( _dictionary.keys, 0, _dictionary.Count, key, _dictionary.comparer );
            if ( num < 0 )
            {
                return -1;
            }
            return num;
        }

        #endregion IndexOf

        #region Insert

        public virtual void Insert
            ( int index, TKey2 key )
        {
            throw new NotSupportedException();
        }

        #endregion Insert

        #region Remove

        public virtual bool Remove
            ( TKey2 key )
        {
            throw new NotSupportedException();
        }

        #endregion Remove

        #region RemoveAt

        public virtual void RemoveAt
            ( int index )
        {
            throw new NotSupportedException();
        }

        #endregion RemoveAt

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Reads the owner's count field directly, so it changes as the owner changes.
        /// </summary>
        public virtual int Count
        {
            get
            {
                return _dictionary.count;
            }
        }

        public virtual bool GetIsFixedSize()
        {
            return true;
        }

        public virtual bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public virtual bool GetIsSynchronized()
        {
            return _dictionary.GetIsSynchronized();
        }

        public virtual TKey2 this [ int index ]
        {
            get
            {
                // Delegates to the owner's positional key accessor, which rejects indexes outside
                // 0 to count-1.
                return _dictionary.IndexOfValue2( index );
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public virtual object GetSyncRoot()
        {
            return _dictionary.GetSyncRoot();
        }
    }

    [Serializable]
    private partial class Enumerator<TKey2, TValue2> : IEnumerator<KeyValuePair<TKey2, TValue2>>, ICloneable
    {
        // Methods
        internal Enumerator
            ( SortedArrayDictionary<TKey2, TValue2> dictionary, int start, int count )
        {
            // Iterates slots from start up to start + count of the owner's key array. The version
            // is captured here so that later mutations can be detected.
            _dictionary = dictionary;
            _index = start;
            _start = start;
            _stop = start + count;
            // Comparing this against the owner's version on MoveNext, Reset, GetKey and GetValue
            // detects any add, remove or value change made after creation.
            _version = dictionary.version;
            // Stays false until the first successful MoveNext, so reading Current before that
            // throws.
            _valid = false;
        }

        private SortedArrayDictionary<TKey2, TValue2> _dictionary;

        /// <summary>
        /// The key and value are cached when MoveNext advances, so Current returns them without
        /// touching the owner.
        /// </summary>
        private TKey2 _key;

        private TValue2 _value;

        private int _index;

        private int _start;

        /// <summary>
        /// The exclusive end index, fixed when the enumerator is created.
        /// </summary>
        private int _stop;

        private int _version;

        private bool _valid;

        private bool disposed;

        public object Clone()
        {
            // The copy shares the owner reference and starts at the same position, after which the
            // two advance independently.
            return MemberwiseClone();
        }

        public void Dispose()
        {
            if ( !disposed )
            {
                disposed = true;
                // Dropping the owner reference releases the dictionary for collection. Disposing
                // twice is a no-op.
                _dictionary = null;
                _valid = false;
            }
        }

        /// <summary>
        /// Each successful call caches the pair at the current slot and then advances. Past the end
        /// it resets the cache and returns false.
        /// </summary>
        public virtual bool MoveNext()
        {
            if ( _version != _dictionary.version )
            {
                throw new InvalidOperationException();
            }
            if ( _index < _stop )
            {
                _key = _dictionary.keys[ _index ];
                // The value comes from the hash map at the time of the call rather than from a
                // snapshot.
                _value = _dictionary.dict[ _key ];
                _index++;
                _valid = true;
                return true;
            }
            // Clearing the cached pair at the end makes Current throw instead of returning the
            // last element.
            _key = default( TKey2 );
            _value = default( TValue2 );
            _valid = false;
            return false;
        }

        public virtual void Reset()
        {
            if ( _version != _dictionary.version )
            {
                throw new InvalidOperationException();
            }
            // Rewinds to the original start, but only while the owner's version is unchanged.
            _index = _start;
            _valid = false;
            _key = default( TKey2 );
            _value = default( TValue2 );
        }

        // Properties
        KeyValuePair<TKey2, TValue2> IEnumerator<KeyValuePair<TKey2, TValue2>>.Current
        {
            get
            {
                // Valid only between a successful MoveNext and the end. The cached pair is
                // returned without checking the version.
                if ( !_valid )
                {
                    throw new InvalidOperationException();
                }
                return new KeyValuePair<TKey2, TValue2>( _key, _value );
            }
        }

        /// <summary>
        /// Unlike Current, checks the version before checking validity, so a changed owner throws
        /// even when a pair is cached.
        /// </summary>
        public virtual TKey2 GetKey()
        {
            if ( _version != _dictionary.version )
            {
                throw new InvalidOperationException();
            }
            if ( !_valid )
            {
                throw new InvalidOperationException();
            }
            return _key;
        }

        object IEnumerator.Current
        {
            get
            {
                return GetCurrent();
            }
        }

        /// <summary>
        /// Uses the same two checks as GetKey, applied to the cached value.
        /// </summary>
        public virtual TValue2 GetValue()
        {
            if ( _version != _dictionary.version )
            {
                throw new InvalidOperationException();
            }
            if ( !_valid )
            {
                throw new InvalidOperationException();
            }
            return _value;
        }
    }

    /// <summary>
    /// Inherits from the dictionary so it can be used wherever one is expected. Overridden members
    /// lock the root and then forward to the wrapped instance, and base members that call them
    /// through virtual dispatch get the lock as well.
    /// </summary>
    [Serializable]
    private class SynchronizedDictionary<TKey2, TValue2> : SortedArrayDictionary<TKey2, TValue2>, ICloneable
    {
        internal SynchronizedDictionary
            ( SortedArrayDictionary<TKey2, TValue2> dictionary )
        {
            _dictionary = dictionary;
            // Taking the wrapped instance's own root means wrapping a wrapper locks the same
            // object as the first wrapper, since this class returns that root from GetSyncRoot.
            _root = dictionary.GetSyncRoot();
        }

        private SortedArrayDictionary<TKey2, TValue2> _dictionary;

        private object _root;

        public override void Add
            ( TKey2 key, TValue2 value )
        {
            lock ( _root )
            {
                _dictionary.Add( key, value );
            }
        }

        public override void Clear()
        {
            lock ( _root )
            {
                _dictionary.Clear();
            }
        }

        public override object Clone()
        {
            lock ( _root )
            {
                return _dictionary.Clone();
            }
        }

        public override bool HasKey2
            ( TKey2 key )
        {
            lock ( _root )
            {
                return _dictionary.HasKey2( key );
            }
        }

        public override bool ContainsKey
            ( TKey2 key )
        {
            lock ( _root )
            {
                return _dictionary.ContainsKey( key );
            }
        }

        public override bool IndexOfKey222
            ( TValue2 value )
        {
            lock ( _root )
            {
                return _dictionary.IndexOfKey222( value );
            }
        }

        public override void CopyTo
            ( KeyValuePair<TKey2, TValue2>[] array, int arrayIndex )
        {
            lock ( _root )
            {
                _dictionary.CopyTo( array, arrayIndex );
            }
        }

        public override TValue2 IndexOfKey222
            ( int index )
        {
            lock ( _root )
            {
                return _dictionary.IndexOfKey222( index );
            }
        }

        /// <summary>
        /// The lock covers only creating the enumerator, so iterating happens outside the lock. The
        /// version check still throws if another thread changes the dictionary.
        /// </summary>
        public override IEnumerator<KeyValuePair<TKey2, TValue2>> GetEnumerator()
        {
            lock ( _root )
            {
                return _dictionary.GetEnumerator();
            }
        }

        public override TKey2 IndexOfValue2
            ( int index )
        {
            lock ( _root )
            {
                return _dictionary.IndexOfValue2( index );
            }
        }

        /// <summary>
        /// The returned list is bound to the wrapped dictionary, so its reads do not take this
        /// lock.
        /// </summary>
        public override IList<TKey2> GetKeys()
        {
            lock ( _root )
            {
                return _dictionary.GetKeys();
            }
        }

        public override IList<TValue2> GetValues()
        {
            lock ( _root )
            {
                return _dictionary.GetValues();
            }
        }

        public override int IndexOfKey222
            ( TKey2 key )
        {
            lock ( _root )
            {
                return _dictionary.IndexOfKey222( key );
            }
        }

        public override int IndexOfValue2
            ( TValue2 value )
        {
            lock ( _root )
            {
                return _dictionary.IndexOfValue2( value );
            }
        }

        public override bool RemoveKey2
            ( TKey2 key )
        {
            lock ( _root )
            {
                return _dictionary.RemoveKey2( key );
            }
        }

        public override void RemoveKey2
            ( int index )
        {
            lock ( _root )
            {
                _dictionary.RemoveKey2( index );
            }
        }

        public override void SetValueAt2
            ( int index, TValue2 value )
        {
            lock ( _root )
            {
                _dictionary.SetValueAt2( index, value );
            }
        }

        public override void TrimToSize()
        {
            lock ( _root )
            {
                _dictionary.TrimToSize();
            }
        }

        public override int GetCapacity()
        {
            lock ( _root )
            {
                return _dictionary.GetCapacity();
            }
        }

        public override int Count
        {
            get
            {
                lock ( _root )
                {
                    return _dictionary.Count;
                }
            }
        }

        /// <summary>
        /// Forwarded without locking because the answer is a constant in the base class.
        /// </summary>
        public override bool GetIsFixedSize()
        {
            return _dictionary.GetIsFixedSize();
        }

        public override bool IsReadOnly
        {
            get
            {
                return _dictionary.IsReadOnly;
            }
        }

        /// <summary>
        /// Reports true, whereas the wrapped dictionary reports false.
        /// </summary>
        public override bool GetIsSynchronized()
        {
            return true;
        }

        /// <summary>
        /// Both accessors forward under the lock, so a set that adds a new key runs the wrapped
        /// dictionary's insert inside it.
        /// </summary>
        public override TValue2 this [ TKey2 key ]
        {
            get
            {
                lock ( _root )
                {
                    return _dictionary[ key ];
                }
            }
            set
            {
                lock ( _root )
                {
                    _dictionary[ key ] = value;
                }
            }
        }

        public override object GetSyncRoot()
        {
            return _root;
        }
    }

    /// <summary>
    /// Presents the owner's values in key order as a snapshot array. The snapshot is taken at
    /// construction and retaken whenever the owner's GetValues runs again.
    /// </summary>
    [Serializable]
    private class ValueList<TKey2, TValue2> : IList<TValue2>
    {
        internal ValueList
            ( SortedArrayDictionary<TKey2, TValue2> dictionary )
        {
            _dictionary = dictionary;
            LoadSortedValues();
        }

        private SortedArrayDictionary<TKey2, TValue2> _dictionary;

        /// <summary>
        /// The snapshot in sorted key order. IndexOf and CopyTo read it, while the indexer goes to
        /// the owner's live data.
        /// </summary>
        private TValue2[] valueList;

        // Methods

        #region Add

        public virtual void Add
            ( TValue2 value )
        {
            throw new NotSupportedException();
        }

        #endregion Add

        #region Clear

        public virtual void Clear()
        {
            throw new NotSupportedException();
        }

        #endregion Clear

        #region Contains

        public virtual bool Contains
            ( TValue2 value )
        {
            // Checks the owner's live hash map rather than the snapshot.
            return _dictionary.IndexOfKey222( value );
        }

        #endregion Contains

        #region CopyTo

        public virtual void CopyTo
            ( TValue2[] array, int arrayIndex )
        {
            if ( ( array != null ) && ( array.Rank != 1 ) )
            {
                throw new ArgumentException();
            }
            // Copies from the snapshot but uses the owner's current Count. The two can differ if
            // the owner changed after the last reload.
            Array.Copy( valueList, 0, array, arrayIndex, _dictionary.Count );
        }

        #endregion CopyTo

        #region GetEnumerator

        public virtual IEnumerator<TValue2> GetEnumerator()
        {
            throw new NotSupportedException();
        }

        #endregion GetEnumerator

        #region IndexOf

        public virtual int IndexOf
            ( TValue2 value )
        {
            // Searches the snapshot linearly with default equality and returns the first matching
            // position.
            return Array.IndexOf( valueList, value, 0, _dictionary.Count );
        }

        #endregion IndexOf

        #region Insert

        public virtual void Insert
            ( int index, TValue2 value )
        {
            throw new NotSupportedException();
        }

        #endregion Insert

        #region Remove

        public virtual bool Remove
            ( TValue2 value )
        {
            throw new NotSupportedException();
        }

        #endregion Remove

        #region RemoveAt

        public virtual void RemoveAt
            ( int index )
        {
            throw new NotSupportedException();
        }

        #endregion RemoveAt

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable

        #region LoadSortedValues

        /// <summary>
        /// The hash map's Keys and Values enumerate in matching order, so the two arrays start
        /// paired entry by entry. Sorting the keys with the values as the items array then puts the
        /// values in key order.
        /// </summary>
        public virtual void LoadSortedValues()
        {
            int num = _dictionary.Count;
            valueList = new TValue2[ num ];
            _dictionary.dict.Values.CopyTo( valueList, 0 );
            TKey2[] keyList = new TKey2[ num ];
            _dictionary.dict.Keys.CopyTo( keyList, 0 );
            // For example, keys [9, 2, 5] with values [c, a, b] sort to keys [2, 5, 9] and values
            // [a, b, c]. The sorted key array is then discarded.
            Array.Sort( keyList, valueList, _dictionary.comparer );
        }

        #endregion LoadSortedValues

        public virtual int Count
        {
            get
            {
                return _dictionary.count;
            }
        }

        public virtual bool GetIsFixedSize()
        {
            return true;
        }

        public virtual bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public virtual bool GetIsSynchronized()
        {
            return _dictionary.GetIsSynchronized();
        }

        public virtual TValue2 this [ int index ]
        {
            get
            {
                // Reads from the owner's live data by sorted position, not from the snapshot.
                return _dictionary.IndexOfKey222( index );
            }
            set
            {
                // Writes through to the owner and bumps its version, but the snapshot keeps the
                // old value until the next reload.
                _dictionary.SetValueAt2( index, value );
            }
        }

        public virtual object GetSyncRoot()
        {
            return _dictionary.GetSyncRoot();
        }
    }

    /// <summary>
    /// Keys in ascending comparer order. Only slots 0 to count-1 are meaningful, and the rest hold
    /// default keys.
    /// </summary>
    private TKey[ ] keys;

    /// <summary>
    /// Holds the values. Its keys match the used array slots, but it uses default equality rather
    /// than the comparer.
    /// </summary>
    private Dictionary<TKey, TValue> dict;

    /// <summary>
    /// Used only for ordering and binary search, never for hash map lookups.
    /// </summary>
    private IComparer<TKey> comparer;

    /// <summary>
    /// Incremented by every mutation so enumerators can detect changes. Overflow simply wraps and
    /// stays distinct from recently captured values.
    /// </summary>
    private int version;

    /// <summary>
    /// The number of used key slots, which also equals the number of hash map entries.
    /// </summary>
    private int count;

    /// <summary>
    /// Cached views that are created on first request.
    /// </summary>
    private KeyList<TKey, TValue> keyList;

    private ValueList<TKey, TValue> valueList;

    public virtual TValue this[TKey key]
    {
        get
        {
            // Looks the key up in the hash map, which throws KeyNotFoundException for an absent
            // key.
            return dict[key];
        }
        set
        {
            if ( key == null )
            {
                throw new ArgumentNullException( "key" );
            }
            // An existing key keeps its slot in the array and only its value changes. A new key
            // goes through Add, which finds its sorted slot.
            if ( dict.ContainsKey( key ) == true )
            {
                dict[ key ] = value;
            }
            else
            {
                Add( key, value );
            }
            // Bumped for both branches. On the Add branch the version therefore rises by two,
            // since Add already counted the insert.
            version++;
        }
    }

    ICollection<TKey> IDictionary<TKey, TValue>.Keys
    {
        get
        {
            // Exposes the live key list through the interface.
            return GetKeys();
        }
    }

    ICollection<TValue> IDictionary<TKey, TValue>.Values
    {
        get
        {
            // Each access rebuilds the sorted value snapshot through GetValues.
            return GetValues();
        }
    }
}
