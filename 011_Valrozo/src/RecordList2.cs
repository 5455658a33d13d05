/*
 * Exposes a workbook reader's entries as a list of cell-property wrappers, one IListHost per
 * cursor position. The cursor is built lazily by EnsureCursor, which fills _items in the same
 * step, so the count and the items stay in step. The reference count decides the rebuild points:
 * Reset reopens the cursor only while one reference remains, and Refresh hands the cursor to the
 * keyed list once none remain.
 */
using System;
using System.Collections;
using System.Reflection;

[DefaultMember("Item")]
internal class RecordList2 : ReferenceCounted, ElementList {
    /// <summary>
    /// One IListHost per cursor index, filled by PopulateItems and extended by AddChild.
    /// </summary>
    private ArrayList _items;
    private Cursor _cursor;
    private IWorkbookReader _reader;

    IContextProvider IContextProvider.GetOwnerProxy() {
        return this.GetTargetProxy();
    }

    IContextProvider IContextProvider.GetTargetProxy() {
        return (IContextProvider)this.GetSource();
    }

    private RecordList2() {
        this._items = new ArrayList();
    }

    public RecordList2(IWorkbookReader reader) {
        int num = 16;
        this._items = new ArrayList();
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", num));
        }
        this._reader = reader;
    }

    public ICellProperties AddChild() {
        // Resume runs in finally, so the count raised by AddRef is released even when the cursor
        // call throws.
        this.AddRef();
        ICellProperties cellProperties;
        try {
            cellProperties = this._cursor.c1();
            // The index is the count minus one, so a count of 5 wraps index 4.
            cellProperties = (ICellProperties)new IListHost(this, this.j() - 1);
            this._items.Add((object)cellProperties);
        }
        finally {
            this.Resume();
        }
        return cellProperties;
    }

    public override void Reset() {
        base.Reset();
        // Only rebuilds when this is the sole remaining reference.
        if (this.GetRefCount() == 1) {
            this.EnsureCursor();
            this._reader.Reset();
            this.OpenCursor();
        }
    }

    private void PopulateItems() {
        int num = 0;
        int count = this._cursor.Count;
        // With a count of 3 this adds hosts for indexes 0, 1 and 2.
        while (num < count) {
            this._items.Add((object)new IListHost(this, num));
            ++num;
        }
    }

    private void EnsureCursor() {
        if (this._cursor != null)
            return;
        KeyedItemList keyedItems = this.GetKeyedItems();
        // A keyed-list cursor matching the reader's regions is preferred; a fresh cursor is the
        // fallback.
        this._cursor = keyedItems.FindFirstHit(this._reader.GetRegions());
        if (this._cursor == null) {
            this._cursor = new Cursor(this.GetTargetProxy(), (object)keyedItems);
        }
        this.PopulateItems();
    }

    private void OpenCursor() {
        if (this._cursor == null) {
            this.EnsureCursor();
        }
        this._cursor = new Cursor(this.GetTargetProxy(), (object)this._reader, this._cursor);
        this._cursor.g();
        this._cursor.a((CellRange)this._reader);
    }

    public override void Refresh() {
        base.Refresh();
        if (this.GetRefCount() == 0) {
            // AddItem's return value replaces the cursor.
            this._cursor = this.GetKeyedItems().AddItem(this._cursor);
        }
    }

    /// <summary>The number of rules of the range's block.</summary>
    internal int j() {
        this.EnsureCursor();
        return this._cursor.Count;
    }

    public CellFormat2 GetEntryAt(int index) {
        return this._cursor.e(index) as CellFormat2;
    }

    public IEnumerator GetEnumerator() {
        // This skips EnsureCursor, so before any count or item access it enumerates nothing.
        return this._items.GetEnumerator();
    }

    public OwnerContext GetTargetProxy() {
        return (OwnerContext)(object)this._reader.j();
    }

    int ElementList.Count {
        get {
            this.EnsureCursor();
            return this._cursor.Count;
        }
    }

    public ICellProperties GetItem(int index) {
        // This fills _items before indexing; an out-of-range index throws from ArrayList.
        this.EnsureCursor();
        return (ICellProperties)this._items[index];
    }

    public object GetSource() {
        return (object)this._reader;
    }

    private KeyedItemList GetKeyedItems() {
        return this._reader.ed().GetSortState();
    }
}
