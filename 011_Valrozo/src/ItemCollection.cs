/*
 * Keeps an ordered list of CellFormula items for a Document2 found among the owner's ancestors,
 * plus a hashtable that indexes plain named items by name. Items come in through RegisterItem and
 * the wrappers that build a CellFormula from a name, a range or a MetadataRecord. Every add,
 * removal or reference shift sets the suspended flag. Removals renumber the items that follow and
 * pass a map of old to new positions to the document. ShiftReferences rewrites rectangle tokens
 * that point at a given sheet when rows or columns move. Refresh, which ApplyFilter calls first,
 * regroups the items only when the flag is set, gives the new order to the document, renumbers and
 * clears the flag.
 */
using System;
using System.Web;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Design;

[DefaultMember("Item")]
internal partial class ItemCollection : ObservableList, IRowSet
{
    /// <summary>
    /// Found in the constructor by InitializeOwner, which throws when there is none, so the other
    /// members use it without a null check.
    /// </summary>
    private Document2 document;
    private bool suspended;
    /// <summary>
    /// Maps a name to its CellFormula. Entries are added only in OnInsertComplete and removed by
    /// name in RemoveAt and RemoveIndexes.
    /// </summary>
    private Hashtable itemsByKey;

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    internal ItemCollection(OwnerContext A_0, object A_1) : base(A_0, A_1)
    {
        // The table is created before InitializeOwner runs, so it exists even when the owner
        // lookup throws.
        this.itemsByKey = new Hashtable();
        this.InitializeOwner();
    }

    public CellFormula RegisterItem(CellFormula A_0)
    {
        bool flag1 = A_0.IsBuiltIn();
        if ((!this.document.@as() && !flag1) && (!A_0.IsLocal() && this.itemsByKey.Contains(A_0.GetName())))
        {
            throw new ArgumentException(Module.Decode("", 16));
        }
        this.Resolve(A_0);
        this.SetSuspended(true);
        return A_0;
    }

    CellFormula IRowSet.Resolve(CellFormula A_0)
    {
        return this.RegisterItem(A_0);
    }

    public CellFormula CreateFromDescriptor(MetadataRecord A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        // The item is given the current list count, which is the position it takes once
        // RegisterItem appends it; formula1.a then receives the source record.
        CellFormula formula1 = new CellFormula(this.GetOwner(), this, A_0.Key(), this.List.Count);
        this.RegisterItem(formula1);
        formula1.a(A_0);
        return formula1;
    }

    public CellFormula Remove(string A_0)
    {
        if (string.IsNullOrEmpty(A_0))
        {
            throw new ArgumentNullException(Module.Decode("", 14));
        }
        // This builds and registers a new item under the given name with the document as its
        // parent; nothing is removed.
        CellFormula formula1 = new CellFormula(this.GetOwner(), this.document, A_0, this.List.Count);
        this.RegisterItem(formula1);
        return formula1;
    }

    CellFormula IRowSet.Find(string A_0)
    {
        return this.Remove(A_0);
    }

    public CellFormula FindPath(string A_0, string A_1)
    {
        if (string.IsNullOrEmpty(A_0))
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        // Same pattern as the other factories: the new item is given the current count, then it is
        // appended and indexed by RegisterItem.
        CellFormula formula1 = new CellFormula(this.GetOwner(), this, A_0, A_1, this.List.Count, false);
        this.RegisterItem(formula1);
        return formula1;
    }

    public CellFormula FindIn(string A_0, CellRange A_1)
    {
        if (string.IsNullOrEmpty(A_0))
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        CellFormula formula1 = new CellFormula(this.GetOwner(), this, A_0, A_1, this.List.Count);
        this.RegisterItem(formula1);
        return formula1;
    }

    /// <summary>
    /// Clones the source record and lets EntryCollection2.CopyDefinition adjust the copy for this
    /// document using both maps. If the name is already taken here, the copy goes into the target
    /// worksheet's collection with Extra set to A_1.gt() + 1. Otherwise it is registered in this
    /// collection.
    /// </summary>
    public CellFormula CloneItem(CellFormula A_0, Worksheet A_1, Hashtable A_2, IDictionary A_3)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        string text1 = A_0.GetName();
        this.document.a(A_1);
        CellFormula formula1 = A_0;
        MetadataRecord record1 = formula1.GetRecord().Clone() as MetadataRecord;
        Document2 document1 = formula1.GetDocument();
        EntryCollection2.CopyDefinition(record1, document1, A_3, A_2, this.document);
        if (this.ContainsKey(text1))
        {
            record1.Extra((ushort) (A_1.gt() + 1));
            EntryCollection2 entries1 = (EntryCollection2) A_1.GetThemeColors();
            return entries1.AddCopy(record1, false);
        }
        return this.CreateFromDescriptor(record1);
    }

    /// <summary>
    /// Builds a new dp record with three flags set and A_0 as key, registers it, and returns the e6
    /// value of the new item.
    /// </summary>
    public int Find(string A_0)
    {
        MetadataRecord record1 = (MetadataRecord) RecordFactory2.Create(RecordKind2.dp);
        record1.FlagZeroThree(true);
        record1.FlagZeroOne2(true);
        record1.FlagZeroTwo(true);
        record1.Key(A_0);
        return this.CreateFromDescriptor(record1).e6();
    }

    public void Resolve(CellFormula A_0)
    {
        this.AppendItem(A_0, true);
    }

    /// <summary>
    /// The current count is passed to c before the add. True adds through List, the path that
    /// reaches the OnInsertComplete override and indexes the name. False writes to InnerList
    /// directly, so itemsByKey is not updated.
    /// </summary>
    public void AppendItem(CellFormula A_0, bool A_1)
    {
        A_0.c(this.Count);
        if (A_1)
        {
            this.List.Add(A_0);
        }
        else
        {
            this.InnerList.Add(A_0);
        }
        this.SetSuspended(true);
    }

    /// <summary>
    /// Looks the name up in another row set through d and adds the result under key A_3 only when
    /// one is found; a missing match is silently skipped.
    /// </summary>
    private void AddFound(LookupTable A_0, IRowSet A_1, string A_2, string A_3)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        if (A_1 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        if (string.IsNullOrEmpty(A_2))
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        CellFormula formula1 = A_1.d(A_2);
        if (formula1 != null)
        {
            A_0.Add(A_3, formula1);
        }
    }

    /// <summary>
    /// Each record is registered in array order, so item positions follow the array; a null element
    /// reaches CreateFromDescriptor and throws there.
    /// </summary>
    public void AddDescriptors(MetadataRecord[] A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        for (int num1 = 0; num1 < A_0.Length; num1++)
        {
            this.CreateFromDescriptor(A_0[num1]);
        }
    }

    /// <summary>
    /// The converted copy carries the suspended flag, so a pending reorder is not lost.
    /// </summary>
    public override object Convert(object A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        ItemCollection collection1 = (ItemCollection) base.Convert(A_0);
        collection1.suspended = this.suspended;
        return collection1;
    }

    public bool ContainsKey(string A_0)
    {
        return this.itemsByKey.Contains(A_0);
    }

    bool IRowSet.ContainsName(string A_0)
    {
        return this.ContainsKey(A_0);
    }

    /// <summary>
    /// Passes the same context to each item's a, in list order.
    /// </summary>
    public void ForEachItem(SerializationContext A_0)
    {
        int num1 = 0;
        int num2 = this.Count;
        while (num1 < num2)
        {
            this.NotifyEntries(num1).a(A_0);
            num1++;
        }
    }

    /// <summary>
    /// Gathers the items that share A_0's name. It takes one match from every other worksheet,
    /// keyed by that sheet's gh(). When the record's Extra is nonzero, it also takes the
    /// document-level name under A_1 and then re-keys A_0 under its own sheet's gh(). A_0 itself is
    /// added last.
    /// </summary>
    private LookupTable CollectReferences(CellFormula A_0, string A_1)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        LookupTable table1 = new LookupTable();
        string text1 = A_0.GetName();
        NodeCollection2 sheets1 = this.document.GetWorksheets();
        int num1 = A_0.GetRecord().Extra();
        Worksheet sheet1 = A_0.GetWorksheet();
        int num2 = 0;
        int num3 = sheets1.Count;
        while (num2 < num3)
        {
            Worksheet sheet2 = sheets1.a(num2);
            if (sheet1 != sheet2)
            {
                this.AddFound(table1, sheet2.GetThemeColors(), text1, sheet2.gh());
            }
            num2++;
        }
        // Example: with Extra 0 the item is stored under A_1. With Extra 2, the document-level
        // match takes A_1 and the item is stored under its worksheet key.
        if (num1 != 0)
        {
            this.AddFound(table1, (IRowSet) this.document.GetNames(), text1, A_1);
            A_1 = sheet1.gh();
        }
        table1.Add(A_1, A_0);
        return table1;
    }

    internal MetadataRecord GetDescriptor(int A_0)
    {
        if ((A_0 < 0) || (A_0 >= this.Count))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 10));
        }
        CellFormula formula1 = this.NotifyEntries(A_0);
        return formula1.GetRecord();
    }

    /// <summary>
    /// Builds the grouping order that Refresh applies. Each result slot maps an item's old e6 value
    /// to its new position, so e6 must lie between 0 and Count-1.
    /// </summary>
    private int[] Reorder(LookupTable A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }
        int num1 = this.Count;
        // The snapshot is needed because the loop below overwrites InnerList in place while still
        // reading items by their old positions.
        System.Collections.ArrayList arrayList1 = new System.Collections.ArrayList(this.InnerList);
        int[] numArray1 = new int[num1];
        int num2 = 0;
        bool[] flagArray1 = new bool[num1];
        int num3 = A_0.Count;
        string text1 = (string) A_0.c(num3 - 1);
        // The key handed to CollectReferences is the last sheet key with a fixed suffix appended.
        string text2 = text1 + Module.Decode("", 3);
        for (int num4 = 0; num4 < num1; num4++)
        {
            if (flagArray1[num4])
            {
                continue;
            }
            CellFormula formula1 = (CellFormula) arrayList1[num4];
            formula1.GetWorksheet();
            LookupTable table2 = this.CollectReferences(formula1, text2);
            int num5 = table2.Count;
            for (int num6 = 0; num6 < num5; num6++)
            {
                // Items that have already been placed overwrite slot num2 without advancing it, so
                // only first placements take a slot. Example: if item 0's table yields item 1 and
                // then item 0, the result is [1, 0] and item 1's own pass is skipped.
                CellFormula formula2 = (CellFormula) table2.b(num6);
                this.InnerList[num2] = formula2;
                int num7 = formula2.e6();
                if (!flagArray1[num7])
                {
                    numArray1[num7] = num2;
                    flagArray1[num7] = true;
                    num2++;
                }
            }
        }
        return numArray1;
    }

    /// <summary>
    /// Holds one null-valued entry per worksheet, keyed by gh() in sheet order; Reorder reads only
    /// its count and its last key.
    /// </summary>
    private LookupTable CreateSheetTable()
    {
        NodeCollection2 sheets1 = this.document.GetWorksheets();
        int num1 = sheets1.Count;
        LookupTable table1 = new LookupTable(num1);
        for (int num2 = 0; num2 < num1; num2++)
        {
            table1.Add(sheets1.a(num2).gh(), null);
        }
        return table1;
    }

    /// <summary>
    /// Column variant (A_3 false) with A_2 false; A_0 is a 1-based column checked against the
    /// document's column count.
    /// </summary>
    public void UpdateSlot(int A_0, int A_1, string A_2)
    {
        this.ShiftReferences(A_2, A_0, false, false, A_1);
    }

    /// <summary>
    /// Resolves the token's range against the document and the item's worksheet. Tokens that cannot
    /// be resolved, or that point to a sheet other than A_1, are returned unchanged.
    /// </summary>
    private FormulaToken ShiftToken(IRectangleCloneable A_0, string A_1, int A_2, bool A_3, bool A_4, int A_5, Worksheet A_6)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        FormulaToken token1 = (FormulaToken) A_0;
        CellRange range1 = ((IRowFormatter) A_0).Resolve(this.document, A_6);
        if ((range1 == null) || (range1.GetWorksheet().gh() != A_1))
        {
            return token1;
        }
        Rectangle rectangle1 = A_0.b();
        // The rectangle is repacked as Top, Bottom, Left, Right. A_4 selects ChangeLog.a or
        // ChangeLog.b, and both receive the 0-based position, the A_3 flag and the count.
        RectangleTable.RectangleEntry entry1 = new RectangleTable.RectangleEntry(rectangle1.Top, rectangle1.Bottom, rectangle1.Left, rectangle1.Right);
        RectangleTable.RectangleEntry entry2;
        if (A_4)
        {
            entry2 = ChangeLog.a(entry1, A_2, A_3, A_5, this.document);
        }
        else
        {
            entry2 = ChangeLog.b(entry1, A_2, A_3, A_5, this.document);
        }
        if (entry2 == null)
        {
            // A null result is passed up, and ShiftReferences then substitutes cloneable.a() for
            // the token.
            return null;
        }
        return A_0.a(entry2.ToRectangle());
    }

    /// <summary>
    /// A_3 chooses the bound: the row count when true, the column count when false. A_1 is 1-based,
    /// and it is checked before the sheet name.
    /// </summary>
    private void ShiftReferences(string A_0, int A_1, bool A_2, bool A_3, int A_4)
    {
        int num1;
        if (A_3)
        {
            num1 = this.document.RowCount();
        }
        else
        {
            num1 = this.document.ColumnCount();
        }
        if ((A_1 < 1) || (A_1 > num1))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 2));
        }
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        if (A_0.Length == 0)
        {
            throw new ArgumentException(Module.Decode("", 2));
        }
        System.Collections.ArrayList arrayList1 = this.InnerList;
        int num3 = arrayList1.Count;
        // A zero count returns after validation and before the flag is set, so nothing is marked
        // for reorder.
        if (A_4 == 0)
        {
            return;
        }
        this.SetSuspended(true);
        // Converts the position to 0-based. Example: row 1 becomes 0 before ShiftToken is called.
        A_1--;
        for (int num4 = 0; num4 < num3; num4++)
        {
            CellFormula formula1 = (CellFormula) arrayList1[num4];
            MetadataRecord record1 = formula1.GetRecord();
            FormulaToken[] tokenArray1 = record1.Items();
            if (tokenArray1 == null)
            {
                continue;
            }
            for (int num5 = 0; num5 < tokenArray1.Length; num5++)
            {
                IRectangleCloneable cloneable1 = tokenArray1[num5] as IRectangleCloneable;
                if (cloneable1 != null)
                {
                    FormulaToken token1 = this.ShiftToken(cloneable1, A_0, A_1, A_2, A_3, A_4, formula1.GetWorksheet());
                    if (token1 == null)
                    {
                        token1 = cloneable1.a();
                    }
                    tokenArray1[num5] = token1;
                }
            }
            // Tokens are replaced in the array returned by Items() and then stored back through
            // Items(tokens); records without tokens are skipped.
            record1.Items(tokenArray1);
        }
    }

    /// <summary>
    /// Row variant (A_3 true) with A_2 false.
    /// </summary>
    public void InsertPath(int A_0, int A_1, string A_2)
    {
        this.ShiftReferences(A_2, A_0, false, true, A_1);
    }

    /// <summary>
    /// Passes each item's token array with the flags to ExcelReferenceParser.a; nothing is stored
    /// back through Items here.
    /// </summary>
    public void MarkSelected(bool[] A_0)
    {
        System.Collections.ArrayList arrayList1 = this.InnerList;
        int num1 = 0;
        int num2 = this.Count;
        while (num1 < num2)
        {
            CellFormula formula1 = (CellFormula) arrayList1[num1];
            ExcelReferenceParser.a(formula1.GetRecord().Items(), A_0);
            num1++;
        }
    }

    /// <summary>
    /// Runs after the base insert. Functions, built-ins and local items are not indexed, and a
    /// repeated name replaces the earlier entry.
    /// </summary>
    protected override void OnInsertComplete(int A_0, object A_1)
    {
        CellFormula formula1 = (CellFormula) A_1;
        base.OnInsertComplete(A_0, A_1);
        if ((!formula1.IsFunction() && !formula1.IsBuiltIn()) && !formula1.IsLocal())
        {
            this.itemsByKey[formula1.GetName()] = formula1;
        }
    }

    /// <summary>
    /// Calls GetColumns on each item through IActivatable and discards the result.
    /// </summary>
    public void ReleaseItems()
    {
        int num1 = 0;
        int num2 = this.Count;
        while (num1 < num2)
        {
            ((IActivatable) this.NotifyEntries(num1)).GetColumns();
            num1++;
        }
    }

    /// <summary>
    /// Unknown names are ignored. For a known name, the item's e6 value goes to RemoveAt, which
    /// checks the range.
    /// </summary>
    public void RemoveByKey(string A_0)
    {
        CellFormula formula1 = (CellFormula) this.itemsByKey[A_0];
        if (formula1 != null)
        {
            this.RemoveAt(formula1.e6());
        }
    }

    void IRowSet.Remove(string A_0)
    {
        this.RemoveByKey(A_0);
    }

    /// <summary>
    /// Indexes are sorted and removed from the highest down, so earlier removals never shift
    /// indexes still waiting. Example: [3, 1] removes 3 and then 1. The range check uses the count
    /// taken before any removal.
    /// </summary>
    public void RemoveIndexes(int[] A_0)
    {
        System.Collections.ArrayList arrayList1 = new System.Collections.ArrayList(A_0);
        arrayList1.Sort();
        int num1 = this.List.Count;
        int num2 = arrayList1.Count - 1;
        while (num2 >= 0)
        {
            int num3 = (int) arrayList1[num2];
            if ((num3 < 0) || (num3 >= num1))
            {
                throw new ArgumentOutOfRangeException(Module.Decode("", 10));
            }
            CellFormula formula1 = (CellFormula) this.List[num3];
            this.itemsByKey.Remove(formula1.GetName());
            this.List.RemoveAt(num3);
            this.SetSuspended(true);
            num2--;
        }
        Hashtable hashtable1 = new Hashtable();
        // Renumbers from the lowest removed index to the end and builds an old-to-new map from
        // each item's e6 value for document.a. An empty array throws here.
        int num4 = (int) arrayList1[0];
        int num5 = this.Count;
        while (num4 < num5)
        {
            CellFormula formula2 = (CellFormula) this.List[num4];
            hashtable1.Add(formula2.e6(), num4);
            formula2.c(num4);
            num4++;
        }
        this.document.a(hashtable1);
    }

    /// <summary>
    /// After removal, every later item moves down one place. Example: Count 5 with RemoveAt(1) maps
    /// the e6 values of the former items 2, 3 and 4 to 1, 2 and 3, and passes each new position to
    /// c.
    /// </summary>
    public void RemoveAt(int index)
    {
        if ((index < 0) || (index > (this.Count - 1)))
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 10), index, Module.Decode("", 10));
        }
        CellFormula formula1 = this.NotifyEntries(index);
        this.itemsByKey.Remove(formula1.GetName());
        IList list1 = this.List;
        list1.RemoveAt(index);
        this.SetSuspended(true);
        Hashtable hashtable1 = new Hashtable();
        int num1 = index;
        int num2 = list1.Count;
        while (num1 < num2)
        {
            CellFormula formula2 = (CellFormula) list1[num1];
            hashtable1.Add(formula2.e6(), num1);
            formula2.c(num1);
            num1++;
        }
        this.document.a(hashtable1);
    }

    /// <summary>
    /// Shorthand for InsertNamedAt with a count of 1.
    /// </summary>
    public void InsertNamed(int A_0, string A_1)
    {
        this.InsertNamedAt(A_0, A_1, 1);
    }

    /// <summary>
    /// Column variant with A_2 true; UpdateNamed and UpdateNamedAt use the row variant with A_2
    /// true.
    /// </summary>
    public void InsertNamedAt(int A_0, string A_1, int A_2)
    {
        this.ShiftReferences(A_1, A_0, true, false, A_2);
    }

    public void UpdateNamed(int A_0, string A_1)
    {
        this.ShiftReferences(A_1, A_0, true, true, 1);
    }

    public void UpdateNamedAt(int A_0, string A_1, int A_2)
    {
        this.ShiftReferences(A_1, A_0, true, true, A_2);
    }

    /// <summary>
    /// An empty collection returns before the null check, so a null filter is accepted in that
    /// case. Otherwise Refresh runs first, so each item receives A_0 in its final order.
    /// </summary>
    public void ApplyFilter(ItemCollection2 A_0)
    {
        if (this.Count == 0)
        {
            return;
        }
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 12));
        }
        this.Refresh();
        int num1 = 0;
        int num2 = this.Count;
        while (num1 < num2)
        {
            ((CellFormula) this.InnerList[num1]).a(A_0);
            num1++;
        }
    }

    /// <summary>
    /// Passes each item's current position and false to a; it runs after ApplyOrder so that
    /// positions match the rewritten InnerList.
    /// </summary>
    private void Renumber()
    {
        int num1 = 0;
        int num2 = this.Count;
        while (num1 < num2)
        {
            ((CellFormula) this.InnerList[num1]).a(num1, false);
            num1++;
        }
    }

    private void InitializeOwner()
    {
        this.document = base.FindAncestor(typeof(Document2)) as Document2;
        if (this.document == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
    }

    public bool IsSuspended()
    {
        return this.suspended;
    }

    public void SetSuspended(bool A_0)
    {
        if (!this.document.@as())
        {
            this.suspended = A_0;
        }
    }

    /// <summary>
    /// Bounds-checked typed indexer; the error message is formatted with the requested index and
    /// the count.
    /// </summary>
    public CellFormula NotifyEntries(int A_0)
    {
        if ((A_0 < 0) || (A_0 >= this.List.Count))
        {
            throw new ArgumentOutOfRangeException(string.Format(Module.Decode("", 11), A_0, this.List.Count));
        }
        return (CellFormula) this.List[A_0];
    }

    /// <summary>
    /// Returns null for names that are not indexed, which includes functions, built-ins and local
    /// items.
    /// </summary>
    public CellFormula GetByKey(string A_0)
    {
        if (this.itemsByKey.Contains(A_0))
        {
            return (CellFormula) this.itemsByKey[A_0];
        }
        return null;
    }

    /// <summary>
    /// Always returns null; the IRowSet.Parts implementation returns the same.
    /// </summary>
    public Worksheet Context()
    {
        return null;
    }

    Worksheet IRowSet.Parts()
    {
        return this.Context();
    }

    /// <summary>
    /// Does nothing unless the flag is set. The order of steps matters: Reorder rewrites InnerList
    /// and returns the map, ApplyOrder hands the map to the document, and Renumber syncs positions
    /// before the flag is cleared.
    /// </summary>
    internal void Refresh()
    {
        if (this.suspended)
        {
            LookupTable table1 = this.CreateSheetTable();
            int[] numArray1 = this.Reorder(table1);
            this.ApplyOrder(numArray1);
            this.Renumber();
            this.SetSuspended(false);
        }
    }

    private void ApplyOrder(int[] A_0)
    {
        if (A_0 == null)
        {
            throw new ArgumentNullException(Module.Decode("", 0));
        }
        // The map is keyed by the old index and holds the new position, as built by Reorder.
        this.document.c(A_0);
    }

    public void SyncDescriptors(int[] A_0)
    {
        System.Collections.ArrayList arrayList1 = this.InnerList;
        int num1 = 0;
        int num2 = this.Count;
        while (num1 < num2)
        {
            CellFormula formula1 = (CellFormula) arrayList1[num1];
            MetadataRecord record1 = formula1.GetRecord();
            FormulaToken[] tokenArray1 = record1.Items();
            // The token array is stored back only when ExcelReferenceParser.a returns true for it.
            if (ExcelReferenceParser.a(tokenArray1, A_0))
            {
                record1.Items(tokenArray1);
            }
            num1++;
        }
    }
}
