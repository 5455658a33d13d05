/*
 * Keeps an ordered set of DelimitedGrid items that share one FormulaEvaluator, with a lower-case
 * title index giving each item's position. Both constructors build the item list and then call
 * Initialize. Initialize creates the shared evaluator from the first item and registers every item
 * under one link token; the named values are then handed to that evaluator. Load and Save use a
 * line-based text layout: a version line, the item count, the named-value count, tab-separated
 * name/value lines, then each grid in turn. RemoveWithPrefix purges one item's entries from the
 * evaluator's value, formula and dependency caches.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;
using System.Collections;
using System.Globalization;

[DefaultMember("Item")]
internal class ItemArchive : ISerializable
{
    private ItemList items;

    /// <summary>
    /// The shared evaluator is created by Initialize from the first item and also becomes the
    /// formatter of every item. It stays null when there are no items, unless SetLinker supplies
    /// one.
    /// </summary>
    private FormulaEvaluator linker;

    /// <summary>
    /// Maps a lower-cased title to an item position. Initialize fills it, and ItemList.AddItem and
    /// RemoveItem add and remove entries.
    /// </summary>
    internal Hashtable nameIndex = null;

    /// <summary>
    /// Stays -1 until a sequence number is taken, either by Initialize or by the first
    /// ItemList.AddItem on an empty list.
    /// </summary>
    internal int linkToken = -1;

    internal ArrayList orderedNames = null;

    /// <summary>
    /// Written as the first line by Save; Load reads that line and discards it.
    /// </summary>
    private int fileVersion;

    public ItemArchive(DelimitedGrid[] grids, Hashtable namedValues)
    {
        this.items = new ItemList(grids, this);
        int count = this.items.Count;
        this.orderedNames = new ArrayList(count);
        this.nameIndex = new Hashtable();
        this.Initialize(count);
        // With zero items Initialize creates no evaluator, so the named values are not passed on.
        if (count > 0)
        {
            Hashtable hashtable;
            if (namedValues != null)
            {
                hashtable = new Hashtable();
                foreach (string text in namedValues.Keys)
                {
                    // Keys are upper-cased with the invariant culture, so "rate" is stored as
                    // "RATE". Two keys that differ only in case make Hashtable.Add throw
                    // ArgumentException.
                    hashtable.Add(text.ToUpper(CultureInfo.InvariantCulture), namedValues[text]);
                }
            }
            else
            {
                hashtable = new Hashtable();
            }
            this.linker.SetNamedValues(hashtable);
        }
    }

    /// <summary>
    /// Restores the two values written by GetObjectData. The named-value table goes to the
    /// evaluator as stored, without the upper-casing done by the public constructor.
    /// </summary>
    protected ItemArchive(SerializationInfo info, StreamingContext context)
    {
        int num = 18;
        this.items = new ItemList((DelimitedGrid[])info.GetValue(Module.Decode("\u0006桫扭\u0003扯慽㼇汥敟⭳㤹ⱻ㽽杦敟⽳㔹ⴻ㭽礦", num), typeof(DelimitedGrid[])),
            this);
        Hashtable hashtable = (Hashtable)info.GetValue(Module.Decode("³敲\u0003扯慽㼇汥敟⭳㤹ⱻ㽽杦敟⽳㔹ⴻ㭽礦", num),
            typeof(Hashtable));
        int count = this.items.Count;
        this.nameIndex = new Hashtable();
        this.orderedNames = new ArrayList(count);
        this.Initialize(count);
        this.linker.SetNamedValues(hashtable);
    }

    /// <summary>
    /// Disables editing on all grids before touching any cell. For each grid it then bumps its
    /// formatter's version and writes every cell whose text starts with the formula marker back
    /// through SetCellValue. Rows and columns are scanned 1-based, up to RowCount and ColumnCount
    /// inclusive.
    /// </summary>
    public virtual void RefreshItems()
    {
        foreach (DelimitedGrid grid in this.items)
        {
            grid.SetAllowEdit(false);
        }
        foreach (DelimitedGrid grid2 in this.items)
        {
            grid2.Formatter().IncrementVersion();
            int row = 1;
            while (row <= grid2.RowCount())
            {
                int column = 1;
                while (column <= grid2.ColumnCount())
                {
                    object value = grid2.GetValue(row, column);
                    if (value != null)
                    {
                        string text = value.ToString();
                        if (text.Length > 0)
                        {
                            if (text[0] == FormulaEvaluator.FormulaMarker())
                            {
                                grid2.SetCellValue(row, column, text);
                            }
                        }
                    }
                    column++;
                }
                row++;
            }
        }
    }

    /// <summary>
    /// The prefix is formatted from the grid's position in the name index. Matching keys are first
    /// collected into a list and removed afterwards, because removing from a Hashtable while
    /// enumerating its Keys throws InvalidOperationException.
    /// </summary>
    public void RemoveWithPrefix(DelimitedGrid grid)
    {
        string text = string.Format(Module.Decode("玧蝫天\u0003烧", 16), this.IndexOfName(grid.Title()));
        ArrayList arrayList = new ArrayList();
        foreach (string text2 in this.GetLinker().ValueCache().Keys)
        {
            if (text2.StartsWith(text))
            {
                arrayList.Add(text2);
            }
        }
        foreach (string key in arrayList)
        {
            this.GetLinker().ValueCache().Remove(key);
        }
        ArrayList arrayList2 = new ArrayList();
        foreach (string text3 in this.GetLinker().FormulaCache().Keys)
        {
            if (text3.StartsWith(text))
            {
                arrayList2.Add(text3);
            }
        }
        foreach (string key2 in arrayList2)
        {
            this.GetLinker().FormulaCache().Remove(key2);
        }
        // The second list is emptied so it can be reused for the dependency cache.
        arrayList2.Clear();
        foreach (string text4 in this.GetLinker().DependencyCache().Keys)
        {
            if (text4.StartsWith(text))
            {
                arrayList2.Add(text4);
            }
        }
        foreach (string key3 in arrayList2)
        {
            this.GetLinker().DependencyCache().Remove(key3);
        }
    }

    /// <summary>
    /// Stores the item array and the evaluator's named values; the protected constructor reads them
    /// back in the same form.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        int num = 14;

        info.AddValue(Module.Decode("玧蝫天\u0004玳扵", num), this.items.ToItemArray());
        info.AddValue(Module.Decode("玬敡天\u0004玳扵", num), this.GetLinker().NamedValues());
    }

    /// <summary>
    /// The lookup is case-insensitive because both stored keys and the argument are lower-cased. It
    /// returns -1 for an unknown title.
    /// </summary>
    public int IndexOfName(string name)
    {
        if (!this.nameIndex.ContainsKey(name.ToLower()))
        {
            return -1;
        }
        return (int)this.nameIndex[name.ToLower()];
    }

    /// <summary>
    /// Drops the first character, parses the digits before '!' as the sheet number, and lets the
    /// evaluator derive the row and column from the rest. For remaining text "2!B3", sheet is 2 and
    /// "B3" goes to ParseIndex and ColumnNumber. Without a '!', Substring(0, -1) throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void ParseReference(string reference, out int sheet, out int row, out int column)
    {
        reference = reference.Substring(1);
        int num = reference.IndexOf('!');
        sheet = int.Parse(reference.Substring(0, num));
        reference = reference.Substring(num + 1);
        row = this.GetLinker().ParseIndex(reference);
        column = this.GetLinker().ColumnNumber(reference);
    }

    private void Initialize(int count)
    {
        // Clears the evaluator's static tables before the new evaluator and registrations are
        // created.
        FormulaEvaluator.ResetTables();
        if (count > 0)
        {
            this.linker = new FormulaEvaluator(this.items.GetItemAt(0));
            this.linker.SetIsVisible(true);
            this.linkToken = FormulaEvaluator.NextSequenceNumber();
            for (int i = 0; i < count; i++)
            {
                string text = this.items.GetItemAt(i).Title();
                this.linker.Store(text, (IDocumentWriter)this.items.GetItemAt(i), this.linkToken);
                this.orderedNames.Add(text);
                // Hashtable.Add throws if two titles differ only in case, since both lower-case to
                // the same key.
                this.nameIndex.Add(text.ToLower(), i);
                this.items.GetItemAt(i).formatter = this.linker;
            }
        }
    }

    /// <summary>
    /// Returns null if anything fails: the exception message is printed to the console and
    /// swallowed. A named-value line without a tab throws IndexOutOfRangeException on array2[1] and
    /// also ends in null.
    /// </summary>
    public static ItemArchive Load(string path)
    {
        DelimitedGrid[] array = null;
        ItemArchive result = null;
        try
        {
            using (StreamReader streamReader = new StreamReader(path))
            {
                // The version line is parsed only to check that it is numeric, and the value is
                // ignored.
                int.Parse(streamReader.ReadLine());
                int num = int.Parse(streamReader.ReadLine());
                int num2 = int.Parse(streamReader.ReadLine());
                Hashtable hashtable = new Hashtable(num2);
                for (int i = 0; i < num2; i++)
                {
                    string[] array2 = streamReader.ReadLine().Split(new char[]
                    {
                        '\t'
                    });
                    hashtable.Add(array2[0], array2[1]);
                }
                array = new DelimitedGrid[num];
                int j = 0;
                while (j < num)
                {
                    array[j] = DelimitedGrid.ReadFromReader(streamReader);
                    j++;
                }
                streamReader.Close();
                result = new ItemArchive(array, hashtable);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
        return result;
    }

    /// <summary>
    /// Writes in exactly the order Load reads. Exceptions are printed and swallowed, so lines
    /// written before a failure stay in the file.
    /// </summary>
    public void Save(string path)
    {
        try
        {
            using (StreamWriter streamWriter = new StreamWriter(path))
            {
                streamWriter.WriteLine(this.fileVersion);
                int count = this.items.Count;
                streamWriter.WriteLine(count);
                streamWriter.WriteLine(this.GetLinker().NamedValues().Count);
                foreach (string text in this.GetLinker().NamedValues().Keys)
                {
                    streamWriter.Write(text);
                    streamWriter.Write('\t');
                    streamWriter.WriteLine(this.GetLinker().NamedValues()[text]);
                }
                for (int j = 0; j < count; j++)
                {
                    this.items.GetItemAt(j).WriteTo(streamWriter);
                }
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex);
        }
    }

    public ItemList GetItems()
    {
        return this.items;
    }

    public void SetItems(ItemList value)
    {
        this.items = value;
    }

    public DelimitedGrid[] ToArray()
    {
        return (DelimitedGrid[])this.items.ToArray(typeof(DelimitedGrid));
    }

    public FormulaEvaluator GetLinker()
    {
        return this.linker;
    }

    public void SetLinker(FormulaEvaluator value)
    {
        // Only the first assignment takes effect; later calls are ignored while an evaluator is
        // set.
        if (this.linker == null)
        {
            this.linker = value;
        }
    }

    public DelimitedGrid GetItem(int index)
    {
        return this.items.GetItemAt(index);
    }

    public void SetItem(int index, DelimitedGrid value)
    {
        // Only the cell contents are copied. The existing grid object keeps its title, formatter
        // and registration.
        this.items.GetItemAt(index).cells = value.cells;
    }

    public DelimitedGrid GetItemByName(string name)
    {
        // An unknown name gives -1, and GetItemAt(-1) makes ArrayList throw
        // ArgumentOutOfRangeException.
        return this.items.GetItemAt(this.IndexOfName(name));
    }

    public void SetItemByName(string name, DelimitedGrid value)
    {
        this.items.GetItemAt(this.IndexOfName(name)).cells = value.cells;
    }

    public int ItemCount()
    {
        return this.items.Count;
    }
}
