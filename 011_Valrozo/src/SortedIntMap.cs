using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// <para>
/// Represents a label together with a sorted map of
/// character positions to values.
/// </para>
/// </summary>
internal class SortedIntMap : ICloneable, IComparable
{
    /// <summary>
    /// Flags of the map.
    /// </summary>
    [Flags]
    internal enum TableFlags : byte
    {
        /// <summary>
        /// Extended data follows the header
        /// </summary>
        Extended = 0x04,

        /// <summary>
        /// Entries follow the header
        /// </summary>
        Compressed = 0x08,

        /// <summary>
        /// The label is stored as Unicode
        /// </summary>
        Standard = 0x01
    }

    internal const int ExtendedFlag = 4;

    private SortedList<int, int> dictionaryKeyValue;
    private bool needsSort;
    private int oldvallue;
    private TableFlags hashType;
    private string cachedKey;

    /// <summary>
    /// 
    /// </summary>
    public int version;

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the SortedIntMap class
    /// </summary>
    public SortedIntMap()
    {
        needsSort = true;
        hashType = TableFlags.Standard;
        cachedKey = string.Empty;
    }

    /// <summary>
    /// Initializes a new instance of the SortedIntMap class
    /// </summary>
    /// <param name="original_index">
    /// The default value <see cref="Id"/>
    /// </param>
    public SortedIntMap(int original_index)
        : this()
    {
        this.oldvallue = original_index;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the default value.
    /// </summary>
    public int Id
    {
        get { return oldvallue; }
        set { oldvallue = value; }
    }

    /// <summary>
    /// Gets the entries, creating them when missing.
    /// </summary>
    public SortedList<int, int> Entries
    {
        get
        {
            if (dictionaryKeyValue == null)
                dictionaryKeyValue = new SortedList<int, int>();
            return dictionaryKeyValue;
        }
    }

    /// <summary>
    /// Gets the number of entries.
    /// </summary>
    public int Count()
    {
            if (dictionaryKeyValue == null)
                return 0;
            return dictionaryKeyValue.Count;
    }

    internal SortedList<int, int> RawEntries
    {
        get { return dictionaryKeyValue; }
    }

    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    public string Label()
    {
        return cachedKey;
    }

    public void Label(string value)
    {
        cachedKey = value;
    }

    internal string GetText() { return this.Label(); }

    #endregion

    #region Methods

    internal static void CheckRange(int values_length, int index)
    {
        if (index < 0)
            throw new ArgumentOutOfRangeException(Module.Decode("", 5));
        if (index > values_length)
            throw new ArgumentOutOfRangeException(Module.Decode("", 5));
    }

    /// <summary>
    /// Clears the entries only
    /// </summary>
    public void Clear()
    {
        if (this.dictionaryKeyValue != null)
            dictionaryKeyValue.Clear();
    }

    /// <summary>
    /// Creates a copy of the current instance.
    /// </summary>
    /// <returns>The copy.</returns>
    public object Clone()
    {
        return ShallowCopy();
    }

    /// <summary>
    /// <para>
    /// Copies the current instance and remaps the values of
    /// the copy with the specified dictionary.
    /// </para>
    /// </summary>
    /// <param name="dictionary">
    /// <para>
    /// The dictionary to remap the values with, or null.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// A copy of the current instance. <see cref="ShallowCopy()"/>
    /// </para>
    /// </returns>
    public SortedIntMap CloneWith(IDictionary dictionary)
    {
        SortedIntMap theClone = this.ShallowCopy();
        if (dictionary != null)
            theClone.Merge(dictionary);
        return theClone;
    }

    /// <summary>
    /// <para>
    /// Gets the compared value of the two sequence list
    /// </para>
    /// </summary>
    /// <param name="sequencesA">
    /// <para>
    /// The first Sequenced collection
    /// </para>
    /// </param>
    /// <param name="sequencesB">
    /// <para>
    /// The final sequenced collection.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// 0 if equal else a number less than or greater than 0.
    /// </para>
    /// </returns>
    internal static int CompareEntries(SortedList<int, int> sequencesA, SortedList<int, int> sequencesB)
    {
        int count;
        IList<int> sortedKeysA;
        IList<int> sortedKeysB;
        IList<int> valuesA;
        IList<int> valuesB;
        int ret;
        if (sequencesA != null && sequencesB != null)
        {
            count = Math.Min(sequencesA.Count, sequencesB.Count);

            sortedKeysA = sequencesA.Keys;
            sortedKeysB = sequencesB.Keys;
            valuesA = sequencesA.Values;
            valuesB = sequencesB.Values;
            for (int index = 0; index < count; index++)
            {
                ret = sortedKeysA[index] - sortedKeysB[index];
                if (ret != 0)
                {
                    return ret;
                }
                ret = valuesA[index] - valuesB[index];
                if (ret != 0)
                {
                    return ret;
                }
            }

            return sequencesA.Count - sequencesB.Count;
        }
        else if (sequencesA != null && sequencesB == null)
        {
            return 1;
        }
        else if (sequencesA == null && sequencesB != null)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// <para>
    /// Compares a specified object to the current instance
    /// </para>
    /// </summary>
    /// <param name="object">
    /// <para>
    /// Object to check comparison use.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// 0 if equal to the current instance else a number less or greater
    /// the zero.
    /// </para>
    /// </returns>
    public int CompareTo(object @object)
    {
        SortedIntMap hkey = @object as SortedIntMap;
        int ret = 0;
        if (hkey == null)
            return ret;
        ret = string.CompareOrdinal(hkey.cachedKey, cachedKey);
        if (ret != 0)
            return ret;
        if (Count() == 0 && hkey.Count() == 0)
            return 0;
        this.Normalize();
        hkey.Normalize();
        return CompareEntries(dictionaryKeyValue, hkey.dictionaryKeyValue);
    }

    /// <summary>
    /// <para>
    /// Copies the entries of the current instance into a specified instance.
    /// </para>
    /// </summary>
    /// <param name="merge_hash">
    /// <para>
    /// The instance to copy the entries into.
    /// </para>
    /// </param>
    public void CopyEntriesTo(SortedIntMap merge_hash)
    {
        if (merge_hash == null)
            throw new ArgumentNullException(Module.Decode("", 11));
        if (this.dictionaryKeyValue != null && this.dictionaryKeyValue.Count != 0)
        {
            merge_hash.dictionaryKeyValue = new SortedList<int, int>();
            IList<int> keys = dictionaryKeyValue.Keys;
            IList<int> values = dictionaryKeyValue.Values;
            int count = dictionaryKeyValue.Count;
            for (int iter = 0; iter < count; iter++)
            {
                merge_hash.dictionaryKeyValue.Add(keys[iter], values[iter]);
            }
        }
        else
        {
            merge_hash.dictionaryKeyValue = null;
        }
    }

    private void init_hash()
    {
        if (dictionaryKeyValue == null)
        {
            dictionaryKeyValue = new SortedList<int, int>();
        }
    }

    /// <summary>
    /// <para>
    /// Removes every entry whose value equals the value of the entry before it.
    /// </para>
    /// </summary>
    public void Normalize()
    {
        if (this.dictionaryKeyValue == null)
        {
            needsSort = false;
            return;
        }
        if (needsSort == false)
        {
            return;
        }
        int count = dictionaryKeyValue.Count;
        IList<int> values = dictionaryKeyValue.Values;
        int index = 0;
        while (index < count - 1)
        {
            if (values[index] == values[index + 1])
            {
                dictionaryKeyValue.RemoveAt(index + 1);
                --count;
            }
            else
            {
                index++;
            }
        }
        needsSort = false;
    }

    /// <summary>
    /// <para>
    /// Determines wether this instance is equal to a specified instance
    /// of the object.
    /// </para>
    /// </summary>
    /// <param name="object">
    /// <para>
    /// Instance to compare with this instance.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// True when the object is a SortedIntMap that compares equal
    /// to this instance, else false.
    /// </para>
    /// </returns>
    public override bool Equals(object @object)
    {
        if (@object is SortedIntMap)
        {
            return CompareTo(@object) == 0;
        }
        return false;
    }

    /// <summary>
    /// Gets the value at the specified position in the entries.
    /// </summary>
    /// <param name="index">The position in the entries.</param>
    /// <returns>The value.</returns>
    public int ValueAt(int index)
    {
        if (this.dictionaryKeyValue == null)
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        CheckRange(this.dictionaryKeyValue.Count, index);
        return this.dictionaryKeyValue.Values[index];
    }

    /// <summary>
    /// Gets the number of bytes the entries take when written.
    /// </summary>
    /// <returns>The number of bytes.</returns>
    public int GetSerializedSize()
    {
        Normalize();
        int count = Count();
        if (count > 0)
            hashType |= TableFlags.Compressed;
        return count * 4;
    }

    /// <summary>
    /// Gets the hash code of the current instance.
    /// </summary>
    /// <returns>
    /// The hash code of the label.
    /// </returns>
    public override int GetHashCode()
    {
        return cachedKey.GetHashCode();
    }

    /// <summary>
    /// Gets the flags.
    /// </summary>
    /// <returns>The flags.</returns>
    public TableFlags GetFlags()
    {
        return hashType;
    }

    /// <summary>
    /// Gets the key at the specified position in the entries.
    /// </summary>
    /// <param name="index">The position in the entries.</param>
    /// <returns>The key.</returns>
    public int KeyAt(int index)
    {
        if (dictionaryKeyValue.Count <= index || index < 0)
            throw new ArgumentOutOfRangeException(Module.Decode("", 11));
        return dictionaryKeyValue.Keys[index];
    }

    private int index_key_value(int key)
    {
        int first_index = 0;
        int last_index = dictionaryKeyValue.Count - 1;
        if (last_index < 0)
            return -1;
        IList<int> keys = dictionaryKeyValue.Keys;
        while (true)
        {
            int middle_index = (first_index + last_index) / 2;
            int middle_key = keys[middle_index];
            if (first_index < last_index - 1)
            {
                if (middle_key == key)
                    return middle_key;
                if (middle_key >= key)
                    last_index = Math.Max(first_index, middle_index);
                else
                    first_index = Math.Min(last_index, middle_index);
                continue;
            }
            int last_key = keys[last_index];
            if (last_key <= key)
                return last_key;
            if (middle_key > key)
                return -1;
            return middle_key;
        }
    }

    private string encode_string(byte[] bytes, ushort number_of_items, bool extra_size, ref int index)
    {
        string value;
        int size;
        if (bytes == null)
            throw new ArgumentNullException(Module.Decode("", 15));
        if (extra_size)
        {
            size = number_of_items * 2;
            CheckRange(bytes.Length, index + size);
            value = Encoding.Unicode.GetString(bytes, index, size);
        }
        else
        {
            size = number_of_items;
            CheckRange(bytes.Length, index + size);
            value = RecordBase2.a().GetString(bytes, index, size);
        }
        index += size;
        return value;
    }

    /// <summary>
    /// <para>
    /// Gets the value that applies to the specified position.
    /// </para>
    /// </summary>
    /// <param name="location">
    /// <para>
    /// The position to get the value for.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// The value of the nearest key not above the position, else <seealso cref="Id"/>
    /// </para>
    /// </returns>
    public int GetValueOrDefault(int location)
    {
        if (this.dictionaryKeyValue == null)
            return oldvallue;
        int value = oldvallue;
        int key = index_key_value(location);
        if (key < 0)
            return value;
        value = dictionaryKeyValue[key];
        return value;
    }

    /// <summary>
    /// Gets the number of bytes of the label in Unicode plus the header.
    /// </summary>
    /// <returns>The number of bytes.</returns>
    public int GetLabelByteCount()
    {
        return Encoding.Unicode.GetByteCount(cachedKey) + 3;
    }

    /// <summary>
    /// Creates an instance with the specified label.
    /// </summary>
    /// <param name="label">The label.</param>
    /// <returns>The new instance.</returns>
    public static SortedIntMap FromLabel(string label)
    {
        SortedIntMap map = new SortedIntMap();
        map.Label(label);
        return map;
    }

    /// <summary>
    /// Gets the label of the specified instance.
    /// </summary>
    /// <param name="map">The instance.</param>
    /// <returns>The label.</returns>
    public static string ToLabel(SortedIntMap map)
    {
        return map.Label();
    }

    /// <summary>
    /// Reads the label and the entries from the byte[]
    /// </summary>
    /// <param name="bytes">The byte[] to read from.</param>
    /// <param name="index">The position to start reading at.</param>
    /// <returns>The number of bytes read.</returns>
    public virtual int Deserialize(byte[] bytes, int index)
    {
        if (bytes == null)
            throw new ArgumentNullException(Module.Decode("", 1));
        int length = bytes.Length;
        CheckRange(length, index);
        if (index < 0 || index > bytes.Length)
            throw new ArgumentOutOfRangeException(Module.Decode("", 1));

        int read_index = index;
        CheckRange(length, read_index + 2);
        ushort number_of_items = BitConverter.ToUInt16(bytes, read_index);
        read_index += 2;
        CheckRange(length, read_index + 1);
        hashType = (TableFlags)bytes[read_index];
        read_index++;
        bool isUnicode = (hashType & TableFlags.Standard) != 0;
        bool hasExtended = (hashType & TableFlags.Extended) != 0;
        bool hasEntries = (hashType & TableFlags.Compressed) != 0;
        int entryCount = 0;

        if (hasEntries)
        {
            CheckRange(length, read_index + 2);
            entryCount = BitConverter.ToUInt16(bytes, read_index);
            read_index += 2;
        }
        if (hasExtended)
        {
            CheckRange(length, read_index + 4);
            read_index += 4;
        }
        Label(encode_string(bytes, number_of_items, isUnicode, ref read_index));
        if (entryCount > 0)
            read_entries(bytes, read_index, entryCount);

        return read_index - index;
    }

    internal void LoadFrom(byte[] bytes)
    {
        if (bytes == null || bytes.Length == 0)
            return;
        read_entries(bytes, 0, bytes.Length / 4);
    }

    private void read_entries(byte[] bytes, int index, int count)
    {
        if (bytes == null)
            throw new ArgumentNullException(Module.Decode("", 11));
        if (index >= bytes.Length && count > 0)
            throw new ArgumentOutOfRangeException(Module.Decode("", 11));
        init_hash();
        int length = bytes.Length;
        for (int iter = 0; iter < count; iter++)
        {
            CheckRange(length, index + 4);
            int key = BitConverter.ToUInt16(bytes, index);
            int value = BitConverter.ToUInt16(bytes, index + 2);
            dictionaryKeyValue[key] = value;
            index += 4;
        }
    }

    private void remove_range(int from_key, int to_key)
    {
        int count = dictionaryKeyValue.Count;
        if (count == 0)
            return;
        IList<int> keys = dictionaryKeyValue.Keys;
        int[] sorted_keys = new int[count];
        keys.CopyTo(sorted_keys, 0);
        int first_index = from_key == -1 ? 0 : Array.BinarySearch<int>(sorted_keys, from_key);
        int last_index = to_key == -1 ? sorted_keys.Length - 1 : Array.BinarySearch<int>(sorted_keys, to_key);
        if (keys[first_index] == from_key)
            first_index++;
        for (int iter = first_index; iter <= last_index; iter++)
        {
            dictionaryKeyValue.RemoveAt(first_index);
        }
    }

    /// <summary>
    /// Gets the entries as a byte[]
    /// </summary>
    /// <returns>The bytes, or null when there are no entries.</returns>
    public byte[] ToBytes()
    {
        byte[] bytes = build_bytes();
        if (bytes != null && bytes.Length > 0)
            hashType |= TableFlags.Compressed;
        return bytes;
    }

    /// <summary>
    /// Writes the entries to the byte[] starting at the specified index
    /// </summary>
    /// <param name="bytes">The byte[] to write to.</param>
    /// <param name="index">The position to write the entries to.</param>
    /// <param name="normalize">True to normalize the entries before writing.</param>
    /// <returns>The number of bytes written</returns>
    public int WriteTo(byte[] bytes, int index, bool normalize)
    {
        int written = write_entries(bytes, index, normalize);
        if (written > 0)
            hashType |= TableFlags.Compressed;
        return written;
    }

    private byte[] build_bytes()
    {
        Normalize();
        int count = Count();
        if (count == 0)
            return null;
        byte[] bytes = new byte[count * 4];
        write_entries(bytes, 0, true);
        return bytes;
    }

    private int write_entries(byte[] bytes, int index, bool normalize)
    {
        if (normalize)
            Normalize();
        int count = Count();
        if (count == 0)
            return 0;
        if (bytes == null)
            throw new ArgumentNullException(Module.Decode("", 7));
        int size = count * 4;
        if (index < 0 || index + size > bytes.Length)
            throw new ArgumentOutOfRangeException(Module.Decode("", 7));
        IList<int> keys = dictionaryKeyValue.Keys;
        IList<int> values = dictionaryKeyValue.Values;
        byte[] buffer;
        for (int iter = 0; iter < count; iter++)
        {
            buffer = BitConverter.GetBytes((ushort)keys[iter]);
            bytes[index] = buffer[0];
            bytes[index + 1] = buffer[1];
            buffer = BitConverter.GetBytes((ushort)values[iter]);
            bytes[index + 2] = buffer[0];
            bytes[index + 3] = buffer[1];
            index += 4;
        }
        return size;
    }

    /// <summary>
    /// Sets the value at the specified position in the entries.
    /// </summary>
    /// <param name="index">The position in the entries.</param>
    /// <param name="newvalue">The new value.</param>
    public void SetValueAt(int index, int newvalue)
    {
        init_hash();
        int key = dictionaryKeyValue.Keys[index];
        dictionaryKeyValue[key] = newvalue;
    }

    /// <summary>
    /// Sets a value for the characters from first to last
    /// of the label and keeps the former value after them.
    /// </summary>
    /// <param name="first">The first character.</param>
    /// <param name="last">The last character.</param>
    /// <param name="value">The value to set.</param>
    public void SetEntry(int first, int last, int value)
    {
        needsSort = true;
        init_hash();
        if (first < 0 || first >= cachedKey.Length)
            throw new ArgumentOutOfRangeException(Module.Decode("", 2));
        if (last < 0 || last >= cachedKey.Length)
            throw new ArgumentOutOfRangeException(Module.Decode("", 2));
        if (first > last)
            throw new ArgumentException(Module.Decode("", 2));

        int first_key = index_key_value(first);
        int last_key = index_key_value(last);
        int previous = last_key >= 0 ? dictionaryKeyValue[last_key] : oldvallue;
        remove_range(first_key, last_key);
        dictionaryKeyValue[first] = value;
        if (last >= cachedKey.Length - 1)
            return;
        if (!dictionaryKeyValue.ContainsKey(last + 1))
            dictionaryKeyValue[last + 1] = previous;
    }

    /// <summary>
    /// Converts the current instance to a string
    /// </summary>
    /// <returns>The converted string</returns>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder(cachedKey + Environment.NewLine);
        builder.Append(Module.Decode("", 8) + oldvallue);
        if (dictionaryKeyValue != null)
        {
            IList<int> keys = dictionaryKeyValue.Keys;
            int count = dictionaryKeyValue.Count;
            for (int iter = 0; iter < count; iter++)
            {
                int key = keys[iter];
                builder.AppendFormat(Module.Decode("", 8), key, dictionaryKeyValue[key]);
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Makes a copy of the current instance
    /// with its own entries.
    /// </summary>
    /// <returns>The copy.</returns>
    public SortedIntMap ShallowCopy()
    {
        SortedIntMap ret = this.MemberwiseClone() as SortedIntMap;
        if (this.dictionaryKeyValue != null)
            CopyEntriesTo(ret);
        return ret;
    }

    private void Merge(IDictionary dictionary)
    {
        if (dictionary == null)
            throw new ArgumentNullException(Module.Decode("", 10));
        if (Count() <= 0)
            return;
        IList<int> values = dictionaryKeyValue.Values;
        IList<int> keys = dictionaryKeyValue.Keys;
        int count = Count();
        for (int iter = 0; iter < count; iter++)
        {
            int key = keys[iter];
            int value = values[iter];
            value = FontItem.LookupCacheIndex(value, dictionary, ControlSite.a);
            dictionaryKeyValue[key] = value;
        }
    }

    #endregion
}
