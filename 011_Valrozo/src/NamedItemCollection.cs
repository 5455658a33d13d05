/*
 * Abstract base that keeps NamedItem objects in a case-insensitive SortedList keyed by name.
 * Enumeration and index positions therefore follow sorted name order, not insertion order. Add
 * builds each item from its parts. Clone gives a copy with its own list and its own copied items.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

internal abstract class NamedItemCollection : IEnumerable
{
   private SortedList items = CollectionsUtil.CreateCaseInsensitiveSortedList();

   internal NamedItemCollection()
   {
   }

   internal int Count
   {
      get
      {
         return this.items.Count;
      }
   }

   internal virtual NamedItem this[string name]
   {
      get
      {
         int num = 14;
         if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentNullException(Module.Decode("赗䘙ꂛళ㮝", num));
         }
         // SortedList returns null for a missing key, so an unknown name yields null rather than
         // an exception.
         return (NamedItem)this.items[name];
      }
   }

   internal NamedItem GetByIndex(int index)
   {
      return (NamedItem)this.items.GetByIndex(index);
   }

   public IEnumerator GetEnumerator()
   {
      return this.items.Values.GetEnumerator();
   }

   internal NamedItem Add(ColumnKind kind, int flags, string name, object value, bool isReadOnly)
   {
      NamedItem item = new NamedItem(kind, flags, name, value, isReadOnly);
      // A name that differs from an existing one only in case counts as a duplicate. For example,
      // adding "Title" and then "title" makes SortedList.Add throw ArgumentException.
      this.items.Add(name, item);
      return item;
   }

   internal bool Contains(string name)
   {
      return this.items.Contains(name);
   }

   internal int IndexOf(string name)
   {
      // Returns -1 when the name is absent.
      return this.items.IndexOfKey(name);
   }

   internal void Remove(string name)
   {
      int num = 6;
      if (string.IsNullOrEmpty(name))
      {
         throw new ArgumentNullException(Module.Decode("陝϶楻储", num));
      }
      // Removing a name that is not present does nothing.
      this.items.Remove(name);
   }

   internal void RemoveAt(int index)
   {
      this.items.RemoveAt(index);
   }

   internal void Clear()
   {
      this.items.Clear();
   }

   internal virtual NamedItemCollection Clone()
   {
      NamedItemCollection clone = (NamedItemCollection)base.MemberwiseClone();
      // MemberwiseClone copies the reference to the same list, so a new list is needed. Without
      // it, both collections would add to and remove from one shared list.
      clone.items = CollectionsUtil.CreateCaseInsensitiveSortedList();
      for (int i = 0; i < this.items.Count; i++)
      {
         NamedItem item = (NamedItem)this.items.GetByIndex(i);
         clone.items.Add(this.items.GetKey(i), item.Clone());
      }
      return clone;
   }
}
