/*
 * Keeps a worksheet's cell comments in an observable list and mirrors them in a dictionary keyed
 * by a linear cell index, so that a comment can be found by row and column. The list-change hooks
 * update that dictionary on each insert, set, remove and clear. RebuildIndex fills it again from
 * the list when the rebuild flag is set and the Index property is next read. CreateTile takes a
 * drawing panel from the worksheet's shapes, lays out its anchor next to the cell, clamps the
 * anchor to the workbook's limits and adds the panel to the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

class TileCollection : ObservableList, ITileList
{
    public TileCollection(OwnerContext context, Object owner)
        : base(context, owner)
    {
        tilesByKey = new Dictionary<long, CommentCore>();
        // Resolving here means every instance holds a worksheet; construction throws when no
        // Worksheet ancestor exists.
        ResolveWorksheet();
    }

    /// <summary>
    /// Reading this property rebuilds the dictionary first when the flag is set; the remove and
    /// clear hooks and DeleteTile use the field directly and skip that rebuild.
    /// </summary>
    private Dictionary<long, CommentCore> Index
    {
        get
        {
            if (rebuildNeeded)
            {
                RebuildIndex();
            }
            return tilesByKey;
        }
    }

    internal void AppendTile(CommentCore tile)
    {
        // Adding through List rather than InnerList runs OnInsertComplete, which records the tile
        // under its cell key.
        List.Add((Object)tile);
    }    

    internal void AddTile(CommentCore tile)
    {
        List.Add((Object)tile);
    }

    internal void InsertTile(int index, CommentCore tile)
    {
        List.Insert(index, (Object)tile);
    }

    public CommentCore FindTile(CellRange range)
    {
        if (range == null)
        {
            throw new ArgumentNullException("Can_0");
        }
        // A range spanning more than one cell yields null instead of a tile.
        if (((CellRange2)range).IsSingleCell())
        {
            return GetOrCreateTile(range.FirstRow(), range.FirstColumn());
        }
        return null;
    }
    
    public CommentCore GetOrCreateTile(int row, int column)
    {
        return CreateTile(row, column, true);
    }

    public CommentCore CreateTile(int row, int column, bool createNew)
    {
        // The row and column go into Left and Top, which RebuildIndex later reads back to form the
        // key.
        CanvasPanel panel = worksheet.GetShapes().GetSheet(string.Empty, createNew) as CanvasPanel;
        panel.Left = column;
        panel.Top = row;
        LayoutRecord layout = panel.ei();
        layout.FirstIndex(column - 1);
        layout.OffsetX(row - 1);
        layout.RangeStart(column + 1);
        layout.SizeX(row + 3);
        layout.SecondIndex(0xf0);
        layout.RangeEnd(0xf0);
        layout.OffsetY(0xf0);
        layout.SizeY(0xf0);
        // Clamping keeps the anchor inside the sheet: with ColumnCount 100, maxColumn is 99;
        // column 99 gives RangeStart 100 and overflow 1, so RangeStart becomes 99 and FirstIndex
        // goes from 98 to 96.
        int maxColumn = worksheet.GetWorkbook().ColumnCount() - 1;
        if (layout.RangeStart() > maxColumn)
        {
            int overflow = layout.RangeStart() - maxColumn;
            layout.RangeStart(maxColumn);
            layout.FirstIndex(layout.FirstIndex() - (overflow + 1));
        }
        int maxRow = worksheet.GetWorkbook().RowCount();
        // With RowCount 100, row 98 gives SizeX 101 and overflow 2, so SizeX becomes 99 and
        // OffsetX goes from 97 to 94.
        if (layout.SizeX() >= maxRow)
        {
            int overflow = layout.SizeX() - maxRow + 1;
            layout.SizeX(maxRow - 1);
            layout.OffsetX(layout.OffsetX() - (overflow + 1));
        }
        panel.e8();
        panel.fh();
        // Adding here registers the panel in the index through OnInsertComplete.
        List.Add((Object)panel);
        return (CommentCore)panel;
    }

    internal void DeleteTile(CommentCore tile)
    {
        // The key is dropped before removal, so the remove hook then finds it already gone, which
        // Dictionary.Remove tolerates.
        long key = CellRange2.ToLinearIndex(tile.ec(), tile.ee());
        tilesByKey.Remove(key);
        RemoveTile(tile);
    }

    protected override void OnClearComplete()
    {
        base.OnClearComplete();
        tilesByKey.Clear();
    }

    protected override void OnInsertComplete(int index, Object value)
    {
        base.OnInsertComplete(index, value);
        CommentCore tile = (CommentCore)value;
        int row = tile.ee();
        long key = CellRange2.ToLinearIndex(tile.ec(), row);
        // Going through Index means a pending rebuild runs first; since the tile is already in
        // InnerList, the rebuild picks it up and this assignment writes the same value again.
        Index[key] = tile;
    }

    protected override void OnRemoveComplete(int index, Object value)
    {
        base.OnRemoveComplete(index, value);
        CommentCore tile = (CommentCore)value;
        int row = tile.ee();
        long key = CellRange2.ToLinearIndex(tile.ec(), row);
        tilesByKey.Remove(key);
    }

    protected override void OnSetComplete(int index, Object oldValue, Object newValue)
    {
        base.OnSetComplete(index, oldValue, newValue);
        CommentCore tile = (CommentCore)newValue;
        int row = tile.ee();
        long key = CellRange2.ToLinearIndex(tile.ec(), row);
        Index[key] = tile;
    }

    public void RemoveTile(CommentCore tile)
    {
        // Unlike c, this also takes the tile out of the worksheet's shapes collection.
        List.Remove((Object)tile);
        ((ShapeCollection)worksheet.GetShapes()).Remove(tile);
    }

    internal void RebuildIndex()
    {
        // Dictionary.Add throws if two panels share a Left and Top pair, so each cell may hold
        // only one entry here.
        tilesByKey.Clear();
        ArrayList arrayList = InnerList;
        int index = 0;
        for (int i = arrayList.Count; index < i; index++)
        {
            CanvasPanel panel = (CanvasPanel)arrayList[index];
            // Keys pass the column first and the row second, as in the row-and-column indexer.
            long key = CellRange2.ToLinearIndex(panel.Left, panel.Top);
            tilesByKey.Add(key, (CommentCore)panel);
        }
    }

    private void ResolveWorksheet()
    {
        worksheet = base.FindAncestor(typeof(Worksheet)) as Worksheet;
        if (worksheet == null)
        {
            throw new ArgumentNullException("");
        }
    }

    [IndexerNameAttribute("Item")]
    public CommentCore this[int index]
    {
        get
        {
            // The as cast returns null for an entry that is not a CommentCore instead of throwing.
            return (InnerList[index] as CommentCore);
        }
    }

    [IndexerNameAttribute("Item")]
    public CommentCore this[int row, int column]
    {
        get
        {
            CommentCore tile;
            // TryGetValue leaves tile null when no comment sits at that cell.
            Index.TryGetValue(CellRange2.ToLinearIndex(column, row), out tile);
            return tile;
        }
    }

    public bool IsRebuildNeeded()
    {
        return rebuildNeeded;
    }

    public void SetRebuildNeeded(bool value)
    {
        rebuildNeeded = value;
    }

    /// <summary>Asks for the index by cell to be built again (a comment moved).</summary>
    internal void a(bool value)
    {
        SetRebuildNeeded(value);
    }

    /// <summary>The comment of a cell, or null.</summary>
    internal CommentCore a(int row, int column)
    {
        return this[row, column];
    }

    /// <summary>Adds a comment that is not in the list yet.</summary>
    internal void a(CommentCore tile)
    {
        // The Contains check is a linear scan of the list and keeps a tile from being added twice.
        if (!InnerList.Contains(tile))
        {
            AddTile(tile);
        }
    }

    internal void d(CommentCore tile)
    {
        // Delegates to a, so the same duplicate check applies.
        a(tile);
    }

    /// <summary>Takes a comment out of the list; its shape stays in the drawing.</summary>
    internal void c(CommentCore tile)
    {
        if (InnerList.Contains(tile))
        {
            List.Remove((Object)tile);
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    private bool rebuildNeeded;
    private Dictionary<long, CommentCore> tilesByKey;
    private Worksheet worksheet;
}
