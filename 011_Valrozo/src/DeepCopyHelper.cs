/*
 * Produces independent copies of arrays, lists, sorted lists, dictionaries, hashtables and
 * streams. Elements are either copied by value or passed to Clone(), ShallowCopy() or a
 * converter's Convert(context). CloneOrNull and TransformOrNull are the shared per-element steps,
 * so a null element stays null instead of throwing. Array and list copies, the non-generic
 * SortedList copy and the SortedList<int, int> copy return null for a null source. The other
 * dictionary, hashtable and SortedList<TKey, TValue> copies throw ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Collections;

/// <summary>
/// Holds only static helpers and keeps no state, so calls may come in any order.
/// </summary>
internal sealed class DeepCopyHelper
{
    /// <summary>
    /// Each non-null entry is cast to ICloneable and cloned through CloneOrNull, while null entries
    /// stay null; the new array has the same length, so index positions match the source.
    /// </summary>
    internal static CellData[] DeepCloneNodeArray(CellData[] source)
    {
        if (source != null) { int num = source.Length; CellData[] array = new CellData[num]; for (int j = 0; j < num; j++) { array[j] = (CellData)CloneOrNull((ICloneable)source[j]); } return array; } return null;
    }

    /// <summary>
    /// Mixed contents are allowed: entries that implement ICloneable are cloned, and all others,
    /// including nulls, are copied as the same reference or boxed value.
    /// </summary>
    internal static object[] CloneObjectArray(object[] source)
    {
        if (source != null)
        {
            int num = source.Length; object[] array = new object[num];
            for (int j = 0; j < num; j++)
            {
                object obj = source[j];
                ICloneable cloneable = obj as ICloneable;
                if (cloneable != null)
                {
                    array[j] = cloneable.Clone();
                    continue;
                }
                array[j] = obj;
            }
            return array;
        }
        return null;
    }
    /// <summary>
    /// Buffer.BlockCopy counts bytes, and a bool takes one byte there, so passing num copies
    /// exactly num elements. Zero-length arrays skip the call and still return a new empty array.
    /// </summary>
    public static bool[] CopyBoolArray(bool[] source)
    {
        bool[] array;
        if (source != null)
        {
            int num = source.Length;
            array = new bool[num];
            if (num > 0)
            {
                Buffer.BlockCopy(source, 0, array, 0, num);
            }
        }
        else
        {
            array = null;
        }
        return array;
    }

    /// <summary>
    /// Copies element by element into a fresh array, so later writes to either array do not affect
    /// the other.
    /// </summary>
    internal static byte[] CopyByteArray(byte[] source)
    {
        if (source != null)
        {
            int num = source.Length;
            byte[] array = new byte[num];
            for (int j = 0; j < num; j++)
            {
                array[j] = source[j];
            }
            return array;
        }
        return null;
    }

    /// <summary>
    /// Presizing the list to count avoids regrowth. An element is cloned only when it implements
    /// ICloneable, and the Clone() result is cast back to T; other elements are added as they are.
    /// </summary>
    public static List<T> CloneGenericList<T>(List<T> source)
    {
        if (source != null)
        {
            int count = source.Count; List<T> list = new List<T>(count);
            for (int j = 0; j < count; j++)
            {
                T item;
                ICloneable cloneable = source[j] as ICloneable;
                if (cloneable != null)
                {
                    item = (T)cloneable.Clone();
                }
                else
                {
                    item = source[j];
                }
                list.Add(item);
            }
            return list;
        }
        return null;
    }
    /// <summary>
    /// Every non-null RecordBase2 is cloned through CloneOrNull and cast back, and nulls keep their
    /// slot as null, so the list order and count match the source.
    /// </summary>
    internal static List<RecordBase2> CloneGenericList(List<RecordBase2> source)
    {
        if (source != null)
        {
            int count = source.Count;
            List<RecordBase2> list = new List<RecordBase2>(count);
            for (int j = 0; j < count; j++)
            {
                ICloneable item = source[j];
                list.Add((RecordBase2)CloneOrNull(item));
            }
            return list;
        }
        return null;
    }

    /// <summary>
    /// Both the value and the key of each pair are cloned when they implement ICloneable. The new
    /// list re-sorts on Add, so cloned keys must compare the same way as the originals for the
    /// order to hold.
    /// </summary>
    public static SortedList<TKey, TValue> CloneGenericSortedList<TKey, TValue>(SortedList<TKey, TValue> source) where TKey : IComparable
    {
        if (source == null)
        {
            throw new ArgumentNullException("A_0");
        }
        SortedList<TKey, TValue> sortedList = new SortedList<TKey, TValue>(source.Count);
        foreach (KeyValuePair<TKey, TValue> item in (IEnumerable<KeyValuePair<TKey, TValue>>)source)
        {
            TValue value = item.Value;
            ICloneable cloneable = (object)value as ICloneable;
            if (cloneable != null)
            {
                value = (TValue)cloneable.Clone();
            }
            TKey key = item.Key;
            cloneable = (object)key as ICloneable;
            if (cloneable != null)
            {
                key = (TKey)cloneable.Clone();
            }
            sortedList.Add(key, value);
        }
        return sortedList;
    }

    /// <summary>
    /// A non-null element that does not implement ICloneable makes the cast throw
    /// InvalidCastException, and null elements are added as null.
    /// </summary>
    internal static ArrayList DeepCloneArrayList(ArrayList source)
    {
        if (source != null)
        {
            int count = source.Count;
            ArrayList arrayList = new ArrayList(count);
            for (int j = 0; j < count; j++)
            {
                ICloneable cloneable = (ICloneable)source[j];
                arrayList.Add(CloneOrNull(cloneable));
            }
            return arrayList;
        }
        return null;
    }

    /// <summary>
    /// Each entry is dereferenced to call ShallowCopy(), so entries must be non-null; the result
    /// list holds the copies in source order.
    /// </summary>
    internal static List<SortedIntMap> CloneGenericList(List<SortedIntMap> source)
    {
        if (source != null)
        {
            int count = source.Count;
            List<SortedIntMap> list = new List<SortedIntMap>(count);
            for (int j = 0; j < count; j++)
            {
                SortedIntMap item = source[j].ShallowCopy();
                list.Add(item);
            }
            return list;
        }
        return null;
    }

    /// <summary>
    /// Only values are cloned, and they must implement ICloneable or be null. Keys are reused as
    /// they stand, which keeps the sort order identical.
    /// </summary>
    internal static SortedList CloneGenericSortedList(SortedList source)
    {
        if (source != null)
        {
            SortedList sortedList = new SortedList(source.Count);
            IDictionaryEnumerator dictionaryEnumerator = source.GetEnumerator();
            // The finally block disposes the enumerator only if it implements IDisposable, and it
            // runs even when a cast or Clone() throws partway through.
            try
            {
                while (dictionaryEnumerator.MoveNext())
                {
                    DictionaryEntry dictionaryEntry = (DictionaryEntry)dictionaryEnumerator.Current;
                    ICloneable cloneable = (ICloneable)dictionaryEntry.Value;
                    sortedList.Add(dictionaryEntry.Key, CloneOrNull(cloneable));
                }
                return sortedList;
            }
            finally
            {
                IDisposable disposable = dictionaryEnumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        return null;
    }
    /// <summary>
    /// This is the per-element step for most clone helpers: a null source yields null, and anything
    /// else yields its own Clone() result.
    /// </summary>
    internal static object CloneOrNull(ICloneable source)
    {
        if (source == null)
        {
            return null;
        }
        return source.Clone();
    }
    /// <summary>
    /// Mirrors CloneOrNull for converters: a null converter yields null, and anything else yields
    /// Convert(context).
    /// </summary>
    internal static object TransformOrNull(IValueConverter converter, object context)
    {
        if (converter == null)
        {
            return null;
        }
        return converter.Convert(context);
    }
    /// <summary>
    /// Each element must be an IValueConverter or null. The new list holds each converter's
    /// Convert(context) result, all computed with the same context, in source order.
    /// </summary>
    internal static ArrayList TransformArrayList(ArrayList source, object context)
    {
        if (source != null)
        {
            int count = source.Count;
            ArrayList arrayList = new ArrayList(count);
            for (int j = 0; j < count; j++)
            {
                IValueConverter converter = (IValueConverter)source[j];
                arrayList.Add(TransformOrNull(converter, context));
            }
            return arrayList;
        }
        return null;
    }

    /// <summary>
    /// Works like the SortedList&lt;TKey, TValue&gt; copy: a value or key is cloned only when it
    /// implements ICloneable. Cloned keys must hash and compare equal as distinct items, or Add
    /// throws on a duplicate.
    /// </summary>
    public static Dictionary<TKey, TValue> CloneGenericDictionary<TKey, TValue>(Dictionary<TKey, TValue> source)
    {
        if (source == null)
        {
            throw new ArgumentNullException("A_0");
        }

        Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>(source.Count);

        using (Dictionary<TKey, TValue>.Enumerator enumerator = source.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<TKey, TValue> current = enumerator.Current;

                TValue value = current.Value;
                ICloneable cloneable = (object)value as ICloneable;
                if (cloneable != null)
                {
                    value = (TValue)cloneable.Clone();
                }

                TKey key = current.Key;
                cloneable = (object)key as ICloneable;
                if (cloneable != null)
                {
                    key = (TKey)cloneable.Clone();
                }

                dictionary.Add(key, value);
            }
        }

        return dictionary;
    }
    /// <summary>
    /// Keys are replaced by their ShallowCopy() and the int values are copied directly; the key
    /// copies must stay distinct under the dictionary's comparer for Add to succeed.
    /// </summary>
    internal static Dictionary<SortedIntMap, int> CloneGenericDictionary(Dictionary<SortedIntMap, int> source)
    {
        if (source == null)
        {
            throw new ArgumentNullException("A_0");
        }
        Dictionary<SortedIntMap, int> dictionary = new Dictionary<SortedIntMap, int>();
        using (Dictionary<SortedIntMap, int>.Enumerator enumerator = source.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<SortedIntMap, int> current = enumerator.Current;
                SortedIntMap key = current.Key.ShallowCopy();
                dictionary.Add(key, current.Value);
            }
            return dictionary;
        }
    }
    /// <summary>
    /// Both keys and values are ints, so a plain re-add of every pair gives a fully independent
    /// dictionary.
    /// </summary>
    internal static Dictionary<int, int> CloneGenericDictionary(Dictionary<int, int> source)
    {
        if (source == null)
        {
            throw new ArgumentNullException("A_0");
        }
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        using (Dictionary<int, int>.Enumerator enumerator = source.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, int> current = enumerator.Current;
                dictionary.Add(current.Key, current.Value);
            }
            return dictionary;
        }
    }
    /// <summary>
    /// Only keys that are SortedIntMap instances are cloned, through Clone(). Any other key object
    /// is reused by reference, and the int values are copied directly.
    /// </summary>
    internal static Dictionary<object, int> CloneGenericDictionary(Dictionary<object, int> source)
    {
        if (source != null)
        {
            Dictionary<object, int> dictionary = new Dictionary<object, int>();
            using (Dictionary<object, int>.Enumerator enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<object, int> current = enumerator.Current;
                    var key = current.Key;
                    SortedIntMap map = key as SortedIntMap;
                    if (map != null)
                    {
                        key = map.Clone();
                    }
                    dictionary.Add(key, current.Value);
                }
                return dictionary;
            }
        }
        throw new ArgumentNullException("A_0");
    }
    /// <summary>
    /// DictionaryEntry is a struct, so assigning its Key and Value changes only the local copy and
    /// never the source table. The cloned pair is then added to the new table.
    /// </summary>
    internal static Hashtable CloneHashtable(Hashtable source)
    {
        if (source == null)
        {
            throw new ArgumentNullException("A_0");
        }
        Hashtable hashtable = new Hashtable(source.Count);
        IDictionaryEnumerator dictionaryEnumerator = source.GetEnumerator();
        try
        {
            while (dictionaryEnumerator.MoveNext())
            {
                DictionaryEntry dictionaryEntry = (DictionaryEntry)dictionaryEnumerator.Current;
                ICloneable cloneable = dictionaryEntry.Value as ICloneable;
                if (cloneable != null)
                {
                    dictionaryEntry.Value = cloneable.Clone();
                }
                cloneable = (dictionaryEntry.Key as ICloneable);
                if (cloneable != null)
                {
                    dictionaryEntry.Key = cloneable.Clone();
                }
                hashtable.Add(dictionaryEntry.Key, dictionaryEntry.Value);
            }
            return hashtable;
        }
        finally
        {
            IDisposable disposable = dictionaryEnumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
    /// <summary>
    /// Any key or value that implements IValueConverter is replaced by Convert(context), and all
    /// other keys and values are kept as they are. If two keys convert to equal results, Add
    /// throws.
    /// </summary>
    internal static Hashtable TransformHashtable(Hashtable source, object context)
    {
        if (source == null)
        {
            throw new ArgumentNullException("A_0");
        }
        Hashtable hashtable = new Hashtable(source.Count);
        IDictionaryEnumerator dictionaryEnumerator = source.GetEnumerator();
        try
        {
            while (dictionaryEnumerator.MoveNext())
            {
                DictionaryEntry dictionaryEntry = (DictionaryEntry)dictionaryEnumerator.Current;
                IValueConverter converter = dictionaryEntry.Value as IValueConverter;
                if (converter != null)
                {
                    dictionaryEntry.Value = converter.Convert(context);
                }
                converter = (dictionaryEntry.Key as IValueConverter);
                if (converter != null)
                {
                    dictionaryEntry.Key = converter.Convert(context);
                }
                hashtable.Add(dictionaryEntry.Key, dictionaryEntry.Value);
            }
            return hashtable;
        }
        finally
        {
            IDisposable disposable = dictionaryEnumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
    /// <summary>
    /// Copies element by element into a new array of the same length; a zero-length source yields a
    /// new empty array.
    /// </summary>
    internal static int[] CopyIntArray(int[] source)
    {
        if (source != null)
        {
            int num = source.Length; int[] array = new int[num];
            for (int j = 0; j < num; j++)
            { array[j] = source[j]; }
            return array;
        }
        return null;
    }
    /// <summary>
    /// Returns null when source is null and otherwise passes other to source.b and returns its
    /// result.
    /// </summary>
    internal static object ResolveOrNull(Record source, Record other)
    {
        if (source == null)
        {
            return null;
        }
        return source.b(other);
    }

    /// <summary>
    /// Calls Clone() directly on each entry, so every entry must be non-null, or a
    /// NullReferenceException stops the copy.
    /// </summary>
    internal static FormulaToken[] DeepCloneValueArray(FormulaToken[] source)
    {
        if (source != null) { int num = source.Length; FormulaToken[] array = new FormulaToken[num]; for (int j = 0; j < num; j++) { array[j] = (FormulaToken)source[j].Clone(); } return array; }
        return null;
    }

    /// <summary>
    /// Keys and Values of a SortedList are in the same sorted order, so index j pairs each key with
    /// its own value. Adding in ascending key order appends to the end each time.
    /// </summary>
    internal static SortedList<int, int> CloneGenericSortedList(SortedList<int, int> source)
    {
        if (source != null)
        {
            int count = source.Count;
            SortedList<int, int> sortedList = new SortedList<int, int>(count);
            IList<int> keys = source.Keys;
            IList<int> values = source.Values;
            for (int j = 0; j < count; j++)
            {
                sortedList.Add(keys[j], values[j]);
            }
            return sortedList;
        }
        return null;
    }
    /// <summary>
    /// The source must be seekable, because Length and Position are read and set. The whole stream
    /// is copied from offset 0, whatever its current position.
    /// </summary>
    internal static Stream CopyStreamToMemory(Stream source)
    {
        if (source == null)
        {
            return null;
        }

        // The caller's read offset is saved so it can be restored on both streams after the full
        // copy.
        long position = source.Position;

        MemoryStream result = new MemoryStream((int)source.Length);

        source.Position = 0L;

        byte[] buffer = new byte[32768];

        int num;
        // Read may return fewer bytes than asked, so the loop writes only num bytes each pass and
        // stops when Read returns 0. For example, a 50,000-byte stream gives a 32,768-byte chunk
        // and then a 17,232-byte chunk if each Read fills as far as it can.
        while ((num = source.Read(buffer, 0, 32768)) != 0)
        {
            result.Write(buffer, 0, num);
        }

        // Putting both streams back at the saved offset lets the copy be read from the same point
        // as the source. A source left at 100 gives a copy positioned at 100.
        source.Position = position;
        result.Position = position;

        return result;
    }
    /// <summary>
    /// Strings are immutable, so sharing the references still gives an array that can be changed
    /// without touching the source.
    /// </summary>
    internal static string[] CopyStringArray(string[] source)
    {
        if (source != null)
        {
            int num = source.Length; string[] array = new string[num];
            for (int j = 0; j < num; j++)
            { array[j] = source[j]; }
            return array;
        }
        return null;
    }
    /// <summary>
    /// Copies each ushort by value into a new array of the same length.
    /// </summary>
    internal static ushort[] CopyUShortArray(ushort[] source)
    {
        if (source != null)
        {
            int num = source.Length;
            ushort[] array = new ushort[num];
            for (int j = 0; j < num; j++)
            {
                array[j] = source[j];
            }
            return array;
        }
        return null;
    }
}
