using System;
using System.Collections;

internal class EntryCollection2 : ObservableList, IRowSet
{
    /// <summary> The document associated with this collection.  </summary>
    private Document2 document;

    /// <summary> Indexed collection of entries.  </summary>
    /// <remarks>
    /// This collection is used internally for faster search for entries by name
    /// than by iterating the internal list.
    /// </remarks> 
    private Hashtable entriesByName;

    /// <summary> The worksheet with which this collection is associated.  </summary>
    private Worksheet worksheet;

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EntryCollection2"/> class.
    /// </summary>      
    internal EntryCollection2(OwnerContext context, object owner)
        : base(context, owner)
    {
        // For indexed access to entries
        entriesByName = new System.Collections.Hashtable();

        // Cache shortcut properties
        this.BindWorksheet();
    }

    /// <summary>
    /// Adds the specified entry to the collection.
    /// </summary>
    /// <returns>
    /// The entry added to the collection.
    /// </returns>
    public CellFormula AddEntry(CellFormula sym)
    {
        return this.AttachEntry(sym, true);
    }

    CellFormula IRowSet.Resolve(CellFormula sym)
    {
        return this.AddEntry(sym);
    }

    /// <summary>
    /// Adds an entry built from the specified record to the end 
    /// of the collection.
    /// </summary>
    /// <returns>
    /// The added entry. </returns>   
    public CellFormula AddCopy(MetadataRecord name_Ref)
    {
        return this.AddCopy(name_Ref, true);
    }

    public CellFormula CreateEntry(string name)
    {
        var entry = new CellFormula(this.GetOwner(), this, name, this.Count, true);
        this.AddEntry(entry);
        return entry;
    }

    CellFormula IRowSet.Find(string name)
    {
        return this.CreateEntry(name);
    }

    /// <summary>
    ///  Adds the specified entry to the collection and to the document's name table.
    /// </summary>
    /// <param name="symbol"> The entry to add
    ///  to the collection. </param>
    /// <param name="binded"> Determines whether the entry is bound. </param>
    /// <returns> The entry added to the collection. </returns>
    public CellFormula AttachEntry(CellFormula symbol, bool binded)
    {
        if (symbol == null)
        {
            throw new ArgumentNullException("symbol");
        }

        this.List.Add(symbol);
        this.document.GetNames().a(symbol, binded);
        return symbol;
    }

    /// <summary>
    /// Adds an entry built from the specified record to the end 
    /// of the collection.
    /// </summary>
    /// <param name="name_Ref"> The record to build the entry from. </param>
    /// <param name="binded"> Determines whether the entry is bound. </param>
    /// <returns> The added entry. </returns>
    /// <exception cref="ArgumentNullException">
    /// <paramref name="name_Ref"/> equals <see langword="null"/>. </exception>
    public CellFormula AddCopy(MetadataRecord name_Ref, bool binded)
    {
        if (name_Ref == null)
        {
            throw new System.ArgumentNullException("nameRef");
        }

        var sym = new CellFormula(this.GetOwner(), this, name_Ref.Key(), this.Count);
        sym.a(name_Ref);
        ((IActivatable)sym).GetColumns();
        this.AttachEntry(sym, binded);
        return sym;
    }

    public CellFormula FindPath(string name, string refers)
    {
        var entry = new CellFormula(this.GetOwner(), this, name, refers, this.Count, true);
        this.AddEntry(entry);
        return entry;
    }

    public CellFormula FindIn(string name, CellRange range)
    {
        var entry = new CellFormula(this.GetOwner(), this, name, range, this.Count, true);
        this.AddEntry(entry);
        return entry;
    }

    /// <summary>
    /// Adds the specified entry to the collection.
    /// </summary>
    /// <param name="symbol"> The entry to add
    ///  to the collection. </param>
    /// <returns> The entry added to the collection. </returns>   
    /// <exception cref="ArgumentNullException">
    /// <paramref name="symbol"/> equals <see langword="null"/>. </exception>
    public CellFormula Resolve(CellFormula symbol)
    {
        if (symbol == null)
        {
            throw new System.ArgumentNullException("symbol");
        }

        this.List.Add(symbol);
        return symbol;
    }

    public void CopyEntries(MetadataRecord[] name_Refs)
    {
        if (name_Refs == null)
        {
            throw new System.ArgumentNullException("nameRefs");
        }

        string str = "_xlnm." + this.worksheet.gh() + "!";

        var parser = this.document.GetParser();
        for (var i = 0; i < name_Refs.Length; i++)
        {
            MetadataRecord name_Ref = name_Refs[i];
            string name = parser.a(name_Ref.Items(), 0, 0, false, false);
            if (name.StartsWith(str))
            {
                continue;
            }

            this.AddCopy(name_Ref);
        }
    }

    public new void Clear()
    {
        for (var i = this.Count - 1; i >= 0; i--)
        {
            this.Remove(this[i].GetName());
        }
    }

    public bool ContainsName(string key)
    {
        return this.entriesByName.Contains(key);
    }

    bool IRowSet.ContainsName(string key)
    {
        return this.ContainsName(key);
    }

    public void ApplyToEntries(SerializationContext context)
    {
        for (var i = 0; i < this.Count; i++)
        {
            this[i].a(context);
        }
    }

    internal void CopyEntriesInto(EntryCollection2 cols, System.Collections.IDictionary name_Index_Table, System.Collections.IDictionary names, CopyFlags2 flags, Hashtable names_to_inserted)
    {
        if (cols == null)
        {
            throw new System.ArgumentNullException("cols");
        }

        if (name_Index_Table == null)
        {
            throw new System.ArgumentNullException("name_Index_Table");
        }

        Document2 source = cols.document;
        var range = cols.Count;
        for (var i = 0; i < range; i++)
        {
            var name = cols[i];
            var item = (MetadataRecord)name.GetRecord().Clone();
            item.Extra((ushort)(this.worksheet.eo() + 1));

            CopyDefinition(item, source, name_Index_Table, names_to_inserted, this.document);

            var clone = this.AddCopy(item);
            names.Add(name.e6(), clone.e6());
        }
    }

    /// <summary>
    /// Gets the entry with the specified name, creating it when it is missing.
    /// </summary>      
    /// <exception cref="ArgumentNullException">
    /// <paramref name="sheetName"/> equals <see langword="null"/> </exception>
    /// <exception cref="ArgumentException">
    /// <paramref name="sheetName"/> is empty. </exception>
    public CellFormula Find(string sheetName)
    {
        if (sheetName == null)
        {
            throw new System.ArgumentNullException("sheetName");
        }

        if (sheetName.Length == 0)
        {
            throw new System.ArgumentException("sheetName");
        }

        var symbol = this[sheetName];
        if (symbol == null)
        {
            symbol = this.CreateEntry(sheetName);
        }

        return symbol;
    }

    protected override void OnInsertComplete(int index, object value)
    {
        CellFormula name = (CellFormula)value;
        string symbolName = name.GetName();
        if (!this.document.@as() || !this.entriesByName.Contains(symbolName))
        {
            this.entriesByName[symbolName] = value;
        }

        base.OnInsertComplete(index, value);
    }

    /// <summary>
    /// Deletes an entry by specified name 
    /// from this collection and from the document's name table.
    /// </summary>
    /// <param name="symbolName">The entry name. </param>
    public void Remove(string symbolName)
    {
        var symbol = (CellFormula)this.entriesByName[symbolName];
        if (symbol == null)
        {
            return;
        }

        this.entriesByName.Remove(symbolName);
        this.document.GetNames().RemoveAt(symbol.e6());
        this.List.Remove(symbol);
    }

    /// <summary>
    /// Updates the name index after an entry has been renamed.
    /// </summary>
    /// <param name="symbol">The renamed entry. </param>
    /// <param name="oldSymbol">The old entry name. </param>      
    public void RenameEntry(CellFormula symbol, string oldSymbol)
    {
        if (!this.ContainsName(oldSymbol))
        {
            return;
        }

        this.entriesByName.Remove(oldSymbol);
        this.entriesByName.Add(symbol.GetName(), symbol);
    }

    private void BindWorksheet()
    {
        this.worksheet = base.FindAncestor(typeof(Worksheet)) as Worksheet;
        if (this.worksheet == null)
        {
            throw new System.ArgumentNullException("wb");
        }

        this.document = this.worksheet.GetOwnerWorkbook();
    }

    public void NotifyEntries(int value)
    {
        for (var i = this.Count - 1; i >= 0; i--)
        {
            ((CellFormula)this.InnerList[i]).a(value);
        }
    }

    internal static void CopyDefinition(MetadataRecord elems, Document2 from, System.Collections.IDictionary _index_table, Hashtable names_to_inserted, Document2 target)
    {
        if (elems == null)
        {
            throw new System.ArgumentNullException("elems");
        }

        if (from == null)
        {
            throw new System.ArgumentNullException("from");
        }

        if (_index_table == null)
        {
            throw new System.ArgumentNullException("_index_table");
        }

        if (names_to_inserted == null)
        {
            return;
        }

        var tokens = elems.Items();
        if (tokens == null || tokens.Length == 0)
        {
            return;
        }

        if (target == null)
        {
            throw new System.ArgumentNullException("target");
        }

        for (var i = 0; i < tokens.Length; i++)
        {
            var token = tokens[i] as IWidthSetting;
            if (token == null)
            {
                continue;
            }

            int index = token.Value();
            string name = from.e(index);
            if (name != null && _index_table.Contains(name))
            {
                name = (string)_index_table[name];
            }

            if (name == "UNKNOWN")
            {
                if (names_to_inserted.Contains(index))
                {
                    var inserted = (int)names_to_inserted[index];
                    token.Value((ushort)inserted);
                }
            }
            else
            {
                index = target.d(name);
                token.Value((ushort)index);
            }
        }
    }

    /// <summary>
    /// Gets an entry by specified <paramref name="name"/> from this collection.
    /// </summary>
    /// <param name="name"> The entry name. </param>  
    /// <returns> The entry, or <see langword="null"/> when none has that name. </returns>
    public CellFormula this[string name]
    {
        get
        {
            return this.entriesByName.Contains(name) ? (CellFormula)this.entriesByName[name] : null;
        }
    }

    /// <summary>
    /// Gets an entry by specified zero-based index from this collection.
    /// </summary>
    /// <param name="index"> Zero-based index. </param>  
    /// <returns> The entry from collection. </returns>
    public CellFormula this[int index]
    {
        get
        {
            return (CellFormula)this.List[index];
        }
    }

    public CellFormula d(string name)
    {
        return this[name];
    }

    internal CellFormula b(int index)
    {
        return this[index];
    }

    CellFormula IRowSet.NotifyEntries(int index)
    {
        return this[index];
    }

    /// <summary>
    /// Gets the worksheet associated with this collection.
    /// </summary>
    public Worksheet Owner()
    {
        return this.worksheet;
    }

    Worksheet IRowSet.Parts()
    {
        return this.Owner();
    }
}
