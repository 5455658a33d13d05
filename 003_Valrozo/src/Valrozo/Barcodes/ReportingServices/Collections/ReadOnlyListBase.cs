/*
 * Provides a base for read-only lists in which derived types supply Count and the indexer, and
 * enumeration, Contains and every search build on those two. Searches go to ListSearch. The ranged
 * overloads take a sub-list from GetRange, search it, then add the range's start back so that
 * results are indices into the whole list. Each mutating member declared here, for both IList<T>
 * and the non-generic IList, throws NotSupportedException through one helper. Both interfaces
 * report the list as read-only and fixed-size.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Barcodes.ReportingServices.Collections
{
    [Serializable]
    internal abstract class ReadOnlyListBase<T> : ReadOnlyCollectionBase<T>, IList<T>, IList
    {
        #region Misc.

        protected ReadOnlyListBase()
        {
        }

        /// <summary>
        /// Derived types must supply the element count; GetEnumerator and the ranged searches use
        /// it to bound their work.
        /// </summary>
        public abstract override int Count
        {
            get;
        }

        /// <summary>
        /// Builds the message from the runtime type's base name, so the error names the concrete
        /// derived list rather than this base.
        /// </summary>
        private void RaiseNotSupported()
        {
            throw new NotSupportedException( String.Format( ErrorMessages.Errors_ReadOnlyObject_Immutable, TypeHelpers.GetBaseName( GetType() ) ) );
        }

        #endregion

        #region List<T>

        /// <summary>
        /// Enumeration, searching and the non-generic indexer all read through this indexer, so a
        /// derived type that does not override the getter makes all of them throw
        /// NotImplementedException.
        /// </summary>
        public virtual new T this[ int index ]
        {
            get
            {
                throw new NotImplementedException( ErrorMessages.Errors_CollectionIndexFormat );
            }
            set
            {
                RaiseNotSupported();
            }
        }

        public override IEnumerator<T> GetEnumerator()
        {
            // Count is read once before the loop, so the enumeration covers as many elements as
            // Count reported when it started.
            for( int i = 0, c = this.Count; i < c; i++ ) yield return this[ i ];
        }

        public override bool Contains( T item )
        {
            // IndexOf is virtual, so a derived override of IndexOf also changes what Contains
            // reports.
            return this.IndexOf( item ) >= 0;
        }

        public virtual void CopyTo3( T[] array )
        {
            this.CopyTo( array, 0 );
        }

        public override void CopyTo( T[] array, int arrayIndex )
        {
            base.CopyTo( array, arrayIndex );
        }

        public virtual void CopyTo2( int index, T[] array, int arrayIndex, int count )
        {
            // Copies count elements starting at index by taking that sub-list and copying it to
            // the array at arrayIndex.
            this.GetRange( index, count ).CopyTo( array, arrayIndex );
        }

        public virtual T Find( Predicate<T> match )
        {
            return ListSearch.Find( this, match );
        }

        public virtual bool TryFind( Predicate<T> match, out T value )
        {
            return ListSearch.TryFind( this, match, out value );
        }

        public virtual T FindLast( Predicate<T> match )
        {
            return ListSearch.FindLast( this, match );
        }

        public virtual bool TryFindLast( Predicate<T> match, out T value )
        {
            return ListSearch.TryFindLast( this, match, out value );
        }

        public virtual int FindIndex( Predicate<T> match )
        {
            return ListSearch.FindIndex( this, match );
        }

        public virtual int FindIndex( int startIndex, Predicate<T> match )
        {
            // The search runs on the tail from startIndex, so a hit is relative to the tail. For
            // example, with Count 10, startIndex 4 and a match at tail position 2, the method
            // returns 6.
            int index = ListSearch.FindIndex( this.GetRange( startIndex, this.Count - startIndex ), match );
            if( index < 0 ) return -1;
            else            return index + startIndex;
        }

        public virtual int FindIndex( int startIndex, int count, Predicate<T> match )
        {
            int index = ListSearch.FindIndex( this.GetRange( startIndex, count ), match );
            if( index < 0 ) return -1;
            else            return index + startIndex;
        }

        public virtual int FindLastIndex( Predicate<T> match )
        {
            return ListSearch.FindLastIndex( this, match );
        }

        public virtual int FindLastIndex( int startIndex, Predicate<T> match )
        {
            // The range starts at 0, so its positions already equal list indices and need no
            // offset; the search covers indices 0 through startIndex.
            return ListSearch.FindLastIndex( this.GetRange( 0, startIndex + 1 ), match );
        }

        public virtual int FindLastIndex( int startIndex, int count, Predicate<T> match )
        {
            // The window ends at startIndex and extends count elements backward. For example,
            // startIndex 7 and count 3 search indices 5 to 7, and a hit at window position 1
            // returns 6.
            int index = ListSearch.FindLastIndex( this.GetRange( startIndex - count + 1, count ), match );
            if( index >= 0 ) return index + startIndex - count + 1;
            else             return -1;
        }

        public virtual int IndexOf( T item )
        {
            // Equality uses EqualityComparer<T>.Default, so it follows T's Equals or IEquatable<T>
            // implementation.
            return ListSearch.IndexOf( this, item, EqualityComparer<T>.Default );
        }

        public virtual int IndexOf3( T item, int index )
        {
            // Searches from index to the end and shifts a hit back by index; a negative result
            // becomes -1.
            int listIndex = ListSearch.IndexOf( this.GetRange( index, this.Count - index ), item, EqualityComparer<T>.Default );
            if( listIndex >= 0 ) return listIndex + index;
            else                 return -1;
        }

        public virtual int IndexOf2( T item, int index, int count )
        {
            int listIndex = ListSearch.IndexOf( this.GetRange( index, count ), item, EqualityComparer<T>.Default );
            if( listIndex >= 0 ) return listIndex + index;
            else                 return -1;
        }

        public virtual int LastIndexOf( T item )
        {
            return ListSearch.LastIndexOf( this, item, EqualityComparer<T>.Default );
        }

        public virtual int LastIndexOf( T item, int index )
        {
            return ListSearch.LastIndexOf( this.GetRange( 0, index + 1 ), item, EqualityComparer<T>.Default );
        }

        public virtual int LastIndexOf( T item, int index, int count )
        {
            // Uses the same backward window as FindLastIndex: count elements ending at index, with
            // hits offset by index - count + 1.
            int listIndex = ListSearch.LastIndexOf( this.GetRange( index - count + 1, count ), item, EqualityComparer<T>.Default );
            if( listIndex >= 0 ) return listIndex + index - count + 1;
            else                 return -1;
        }

        public virtual IList<T> GetRange( int index, int count )
        {
            return ListSearch.GetRange( this, index, count );
        }

        #endregion

        #region Non-List<T>


        void IList<T>.Insert( int index, T item )
        {
            this.RaiseNotSupported();
        }

        void IList<T>.RemoveAt( int index )
        {
            this.RaiseNotSupported();
        }

        int IList.Add( object value )
        {
            // RaiseNotSupported always throws, so this return exists only to satisfy the compiler.
            this.RaiseNotSupported();
            return -1;
        }

        void IList.Clear()
        {
            this.RaiseNotSupported();
        }

        bool IList.Contains( object value )
        {
            // Values that are neither T nor null return false without a search; null is passed on
            // to the typed Contains.
            if( value is T || value == null ) return this.Contains( (T)value );
            else                              return false;
        }

        int IList.IndexOf( object value )
        {
            if( value is T || value == null ) return this.IndexOf( (T)value );
            else                              return -1;
        }

        void IList.Insert( int index, object value )
        {
            this.RaiseNotSupported();
        }

        bool IList.IsFixedSize
        {
            get { return true; }
        }

        bool IList.IsReadOnly
        {
            get { return true; }
        }

        void IList.Remove( object value )
        {
            this.RaiseNotSupported();
        }

        void IList.RemoveAt( int index )
        {
            this.RaiseNotSupported();
        }

        object IList.this[ int index ]
        {
            get
            {
                // Routes through the virtual typed indexer, so derived overrides serve non-generic
                // callers as well.
                return this[ index ];
            }
            set
            {
                this.RaiseNotSupported();
            }
        }

        #endregion
    }
}
