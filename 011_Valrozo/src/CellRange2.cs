/*
 * Range operations for a cell range that is either a single cell or a block of cells. Most public
 * members call CheckValid first and then branch on IsSingleCell: a single cell is tested or
 * changed directly, while a block is handed to the shared engine or to the per-cell list from
 * GetCellList. Row and column work shares one path, ApplyRange to ApplyEachCell to SetRangeState
 * or ExpandRange, which picks the row or column bounds, limit and selector once. The engine,
 * sheet, cursor and output fields are shared across members, and Dispose releases the output that
 * InitWriter creates.
 */
using System;
using System.Collections;

internal partial class CellRange2
{
    /// <summary>
    /// Returns true when every record falls inside this range's bounds, and true for an empty
    /// collection. Each record value gets 1 added before the compare, so a Depth of 0 is checked as
    /// row 1. Every element is cast to StoredRecord, so any other element type throws
    /// InvalidCastException.
    /// </summary>
    internal bool AllSatisfy ( ICollection records )
    {
        if ( records == null ) throw new ArgumentNullException ( Module.Decode ( "" , 2 ) ) ;
        int firstRow = this.FirstRowIndex ( ) ;
        int firstColumn = this.FirstColumnIndex ( ) ;
        int lastRow = this.GetRowStart ( ) ;
        int lastColumn = this.GetColumnEnd ( ) ;
        foreach ( StoredRecord item in records )
        {
            if ( item.Depth ( ) + 1 < firstRow )
            {
                return false ;
            }
            if ( item.Offset ( ) + 1 > lastRow )
            {
                return false ;
            }
            if ( item.Top ( ) + 1 < firstColumn )
            {
                return false ;
            }
            if ( item.Weight ( ) + 1 > lastColumn )
            {
                return false ;
            }
        }
        return true ;
    }

    /// <summary>
    /// Both coordinates are one-based and inclusive: row 1 through GetMaxRows and column 1 through
    /// GetMaxColumns pass, and 0 or max+1 throws.
    /// </summary>
    internal void CheckRange ( int row , int column )
    {
        if ( row < 1 )
        {
            throw new ArgumentOutOfRangeException ( ) ;
        }
        if ( row > this.sheet.GetMaxRows ( ) )
        {
            throw new ArgumentOutOfRangeException ( ) ;
        }
        if ( column < 1 )
        {
            throw new ArgumentOutOfRangeException ( ) ;
        }
        if ( column > this.sheet.GetMaxColumns ( ) )
        {
            throw new ArgumentOutOfRangeException ( ) ;
        }
    }

    public void Clear ( )
    {
        this.CheckValid ( ) ;
        // Passing false clears the cells but keeps the item name.
        this.ResetItems ( false ) ;
    }

    public void ApplyMode ( DisplayMode mode )
    {
        this.CheckValid ( ) ;
        this.ApplyStyle ( mode , PrintFlags.g ) ;
    }

    /// <summary>
    /// A single cell clears itself. A block clears each cell that GetCellList returns, and each
    /// entry must be a CellRange2 for the cast to hold. When rename is set, the name is reset only
    /// after all cells are cleared.
    /// </summary>
    public void ResetItems ( bool rename )
    {
        this.CheckValid ( ) ;
        if ( this.IsSingleCell ( ) )
        {
            this.ClearCell ( ) ;
        }
        else
        {
            ArrayList cells = this.GetCellList ( ) ;
            int count = cells.Count ;
            for ( int i = 0 ; i < count ; i++ )
            {
                ( ( CellRange2 ) cells[ i ] ).ClearCell ( ) ;
            }
        }
        if ( rename )
        {
            this.SetItemName ( Module.Decode ( "" , 18 ) ) ;
        }
    }

    /// <summary>
    /// Modes b and a clear and rename before writing, b through WriteRangeReverse and a through
    /// WriteRange. Mode c only clears, and any other mode leaves the range unchanged.
    /// </summary>
    public void ApplyStyle ( DisplayMode mode , PrintFlags flags )
    {
        this.CheckValid ( ) ;
        switch ( mode )
        {
            case DisplayMode.b:
                this.ResetItems ( true ) ;
                this.WriteRangeReverse ( flags ) ;
                return ;
            case DisplayMode.a:
                this.ResetItems ( true ) ;
                this.WriteRange ( flags ) ;
                return ;
            case DisplayMode.c:
                this.ResetItems ( true ) ;
                return ;
            default:
                return ;
        }
    }

    public void Reset ( )
    {
        this.engine.GetSortState ( ).Update ( this.GetRegions ( ) ) ;
    }

    /// <summary>
    /// The engine's sheet name is remapped through names only when that table holds it, so a null
    /// table or a missing key keeps the original name. The same four bounds are then looked up on
    /// the matching worksheet of the target document.
    /// </summary>
    public CellRange Read ( object owner , Hashtable names , Document2 document )
    {
        string name = this.engine.GetSheetName ( ) ;
        if ( names != null && names.Contains ( name ) )
        {
            name = ( string ) names[ name ] ;
        }
        Worksheet worksheet = document.GetWorksheets ( ).FindByName ( name ) ;
        return worksheet.GetRangeAccess ( ).GetCellByBounds ( this.FirstRowIndex ( ) , this.FirstColumnIndex ( ) , this.GetRowStart ( ) , this.GetColumnEnd ( ) ) ;
    }

    /// <summary>
    /// ValueKind.Integer selects the row bounds, row limit, SummaryRowsBelow setting and GetItemAt.
    /// Every other kind selects the column bounds, column limit, SummaryColumnsRight setting and
    /// GetOrCreateCell.
    /// </summary>
    private void ApplyRange ( ValueKind kind , bool value , Options options )
    {
        int start ;
        int end ;
        int max ;
        bool after ;
        CellSelector selector ;
        if ( kind == ValueKind.Integer )
        {
            start = this.FirstRow ( ) ;
            end = this.GetRowStart ( ) ;
            max = this.sheet.GetMaxRows ( ) ;
            after = this.engine.GetClipperAccess ( ).SummaryRowsBelow ( ) ;
            selector = new CellSelector ( this.GetItemAt ) ;
        }
        else
        {
            start = this.FirstColumn ( ) ;
            end = this.GetColumnEnd ( ) ;
            max = this.sheet.GetMaxColumns ( ) ;
            after = this.engine.GetClipperAccess ( ).SummaryColumnsRight ( ) ;
            selector = new CellSelector ( this.GetOrCreateCell ) ;
        }
        this.ApplyEachCell ( value , start , end , max , after , selector , options ) ;
    }

    private void ApplyEachCell ( bool value , int start , int end , int max , bool after , CellSelector selector , Options options )
    {
        bool whole = ( options & Options.b ) != 0 ;
        // The neighbour line sits after the range when after is set and before it otherwise. For
        // start 3 and end 5 it is 6 or 2, and it is touched only when it lies within 1..max.
        int neighbour = after ? end + 1 : start - 1 ;
        if ( neighbour <= max && neighbour > 0 )
        {
            selector ( neighbour ).SetCollapsed ( value ) ;
        }
        int clipStart = start ;
        int clipEnd = end ;
        // TryClipRange works on copies, so start and end keep the caller's bounds for
        // SetRangeState and ExpandRange below.
        bool clipped = this.TryClipRange ( ref clipStart , ref clipEnd , max , selector ) ;
        // When clipping fails and Options.c is set, the call repeats on the clipped bounds with
        // only Options.c. That drops Options.b in the inner call, so its whole flag is false, and
        // it marks the outer call as clipped.
        if ( !clipped && ( options & Options.c ) != 0 )
        {
            clipped = true ;
            this.ApplyEachCell ( value , clipStart , clipEnd , max , after , selector , Options.c ) ;
        }
        // A true value sets the state over the whole original span and returns without expanding.
        // A false value expands only when clipping happened.
        if ( value )
        {
            this.SetRangeState ( start , end , selector , true ) ;
            return ;
        }
        if ( clipped )
        {
            this.ExpandRange ( start , end , selector , whole , after ) ;
        }
    }

    public void ApplyDefault ( ValueKind kind )
    {
        this.ApplyRange ( kind , true , Options.a ) ;
    }

    public CellRange Merge ( CellRange range )
    {
        this.CheckValid ( ) ;
        // Reference equality with the argument returns it without calling the engine. Otherwise
        // the argument is passed to Combine first and this range second.
        if ( ( object ) this == ( object ) range )
        {
            return range ;
        }
        return this.engine.Combine ( range , this , PrintFlags.a ) ;
    }

    public CellRange MergeWith ( CellRange range , PrintFlags flags )
    {
        this.CheckValid ( ) ;
        if ( ( object ) this == ( object ) range )
        {
            return range ;
        }
        return this.engine.Combine ( range , this , flags ) ;
    }

    /// <summary>
    /// When the engine returns no record for this cell, a Dirty styled cell is created instead. It
    /// must be a DoubleRecord2 for the cast, and it receives the value.
    /// </summary>
    private RecordBase2 BuildAt ( double value )
    {
        RecordBase2 record = this.engine.GetOrCreateNumber ( this.RowEnd , this.ColumnStart , value ) ;
        if ( record == null )
        {
            DoubleRecord2 number = ( DoubleRecord2 ) this.Lookup ( RecordKind2.Dirty ) ;
            number.Value = value ;
            record = number ;
        }
        return record ;
    }

    private RecordBase2 CacheResult ( RecordKind2 kind )
    {
        RecordBase2 record = this.Lookup ( kind ) ;
        // AssignRecord takes column then row, while Lookup passes row then column to
        // CreateStyledCell.
        this.engine.AssignRecord ( this.ColumnStart , this.RowEnd , record ) ;
        return record ;
    }

    private RecordBase2 Lookup ( RecordKind2 kind )
    {
        return this.engine.CreateStyledCell ( kind , this.RowEnd , this.ColumnStart ) ;
    }

    /// <summary>
    /// A single cell gets a CachedPageReader bound to its row store and coordinates, and any other
    /// range gets a PageCollection over itself.
    /// </summary>
    internal void InitWriter ( )
    {
        if ( this.IsSingleCell ( ) )
        {
            this.output = new CachedPageReader ( this.RowStore ( ) , this.engine , this.RowEnd , this.ColumnStart ) ;
            return ;
        }
        this.output = new PageCollection ( this ) ;
    }

    internal void SyncCursor ( )
    {
        // The sheet's default index is used unless the cell has a record. In that case the record
        // must be a CellAddress, and its ShortValue replaces the default.
        int index = this.sheet.GetDefaultIndex ( ) ;
        RecordBase2 record = this.GetRecord ( ) ;
        if ( record != null )
        {
            index = ( ( CellAddress ) record ).ShortValue ( ) ;
        }
        this.RightValue ( index ) ;
    }

    internal void RightValue ( int index )
    {
        // Only a single cell may hold a cursor, so a block range throws here before any cursor is
        // built.
        if ( !this.IsSingleCell ( ) )
        {
            throw new ArgumentException ( Module.Decode ( "" , 3 ) ) ;
        }
        this.cursor = new BoundWrapper ( this , index ) ;
    }

    internal int FindIndex ( string name )
    {
        return this.sheet.IndexOfName ( name ) ;
    }

    /// <summary>
    /// Text is matched case-insensitively against bool.TrueString and bool.FalseString, then
    /// against the parser's error names. The return value reports whether the text was recognised.
    /// </summary>
    private bool ParseFlag ( string text )
    {
        if ( string.Compare ( text , bool.TrueString , true ) == 0 )
        {
            this.SetVisible ( true ) ;
            return true ;
        }
        if ( string.Compare ( text , bool.FalseString , true ) == 0 )
        {
            this.SetVisible ( false ) ;
            return true ;
        }
        if ( ExcelReferenceParser.ErrorNames ( ).Contains ( text ) )
        {
            this.SetError ( text ) ;
            return true ;
        }
        return false ;
    }

    public void Dispose ( )
    {
        // The cursor is only dropped, not disposed. The output is disposed but the field keeps its
        // reference.
        if ( this.cursor != null )
        {
            this.cursor = null ;
        }
        if ( this.output != null )
        {
            this.output.Dispose ( ) ;
        }
    }

    public void ApplyPlain ( ValueKind kind )
    {
        this.ApplyWithFlags ( kind , Options.a ) ;
    }

    public void ApplyWithFlags ( ValueKind kind , Options options )
    {
        this.ApplyRange ( kind , false , options ) ;
    }

    private void ExpandRange ( int start , int end , CellSelector selector , bool whole , bool after )
    {
        if ( whole )
        {
            this.SetRangeState ( start , end , selector , false ) ;
            return ;
        }
        int step = 1 ;
        // When after is set the step becomes -1 and the bounds go through SwapBounds, so the loop
        // counts down and stops one past the new end.
        if ( after )
        {
            this.SwapBounds ( ref start , ref end ) ;
            step = -1 ;
        }
        int stop = end + step ;
        for ( int i = start ; i != stop ; i += step )
        {
            CellHandle handle = selector ( i ) ;
            // A collapsed line whose next line in the walk direction has a higher SectionIndex
            // jumps i to FindLastMatchIndex's result for that section and is only unhidden.
            // Otherwise it is both uncollapsed and unhidden, and the loop's own step then moves
            // past the jump.
            if ( handle.IsCollapsed ( ) )
            {
                CellHandle next = selector ( i + step ) ;
                if ( handle.SectionIndex ( ) < next.SectionIndex ( ) )
                {
                    i = this.FindLastMatchIndex ( i + step , step , int.MaxValue , selector , next.SectionIndex ( ) ) ;
                    handle.SetHidden ( false ) ;
                }
                else
                {
                    handle.SetCollapsed ( false ) ;
                    handle.SetHidden ( false ) ;
                }
            }
            else
            {
                handle.SetHidden ( false ) ;
            }
        }
    }

    private void ProcessNodes ( ChangeNotifier notifier , TileEventArgs e )
    {
        // Runs only when the current state is CellKind.Empty, and then the record must be a
        // CellBuffer.
        if ( this.GetCurrentState ( ) != CellKind.Empty )
        {
            return ;
        }
        CellBuffer buffer = ( CellBuffer ) this.GetRecord ( ) ;
        FormulaToken[] tokens = buffer.GetTokens ( ) ;
        for ( int i = 0 ; i < tokens.Length ; i++ )
        {
            Segment segment = tokens[ i ] as Segment ;
            if ( segment == null )
            {
                continue ;
            }
            // The buffer is marked modified for any Segment token, even one that the test below
            // does not change.
            buffer.SetModified ( true ) ;
            // A segment matches when it is on the notifier's sheet and its row is one more than
            // the event row, so event row 4 matches segment row 5. Its column then becomes the
            // event column plus 1, narrowed to ushort.
            if ( segment.GetSheetId ( ) == notifier.GetSheetId ( ) && e.GetRow ( ) == segment.GetRow ( ) - 1 )
            {
                segment.SetColumn ( ( ushort ) ( e.GetColumn ( ) + 1 ) ) ;
            }
        }
    }

    public CellRange[] CollectSelf ( bool value )
    {
        this.CheckValid ( ) ;
        if ( this.IsSingleCell ( ) )
        {
            // A single cell is returned as a one-element array only if it passes both checks. Any
            // other result gives null, not an empty array.
            if ( this.AllBordered ( ) && this.AllCellsSatisfy ( ) == value )
            {
                return new CellRange[] { this } ;
            }
            return null ;
        }
        byte flag = ( byte ) ( value ? 1 : 0 ) ;
        return this.engine.GetRangesByFlags ( this , flag , false , false ) ;
    }

    public CellRange[] ByDate ( DateTime date )
    {
        this.CheckValid ( ) ;
        ArrayList list = new ArrayList ( ) ;
        if ( !this.IsSingleCell ( ) )
        {
            // A block is searched through FindByOaDate with both d and e set, using the date's OLE
            // Automation day number. Only a single cell fills the local list.
            return this.FindByOaDate ( date.ToOADate ( ) , EntryFlags.d | EntryFlags.e ) ;
        }
        if ( this.HasNumericValue ( ) && this.GetDateValue ( ) == date )
        {
            list.Add ( this ) ;
        }
        if ( list.Count == 0 )
        {
            return null ;
        }
        return ( CellRange[] ) list.ToArray ( typeof ( CellRange ) ) ;
    }

    public CellRange[] ByDuration ( TimeSpan duration )
    {
        this.CheckValid ( ) ;
        ArrayList list = new ArrayList ( ) ;
        if ( !this.IsSingleCell ( ) )
        {
            // Durations are compared as total days, so 36 hours searches for 1.5.
            return this.FindByOaDate ( duration.TotalDays , EntryFlags.d | EntryFlags.e ) ;
        }
        if ( this.HasNumericValue ( ) && this.GetTimeValue ( ) == duration )
        {
            list.Add ( this ) ;
        }
        if ( list.Count == 0 )
        {
            return null ;
        }
        return ( CellRange[] ) list.ToArray ( typeof ( CellRange ) ) ;
    }

    public CellRange[] FindByOaDate ( double value , EntryFlags flags )
    {
        this.CheckValid ( ) ;
        bool byValue = ( flags & EntryFlags.d ) == EntryFlags.d ;
        bool byAverage = ( flags & EntryFlags.e ) == EntryFlags.e ;
        // At least one of the d and e flags is required. For a single cell, e checks the average
        // value first, then d checks ReadNumber, and both use exact double equality.
        if ( !byValue && !byAverage )
        {
            throw new ArgumentException ( Module.Decode ( "" , 9 ) , Module.Decode ( "" , 9 ) ) ;
        }
        if ( !this.IsSingleCell ( ) )
        {
            return this.engine.GetRangesAt ( this , value , flags , false ) ;
        }
        if ( byAverage && this.HasValidValues ( ) && this.GetAverageValue ( ) == value )
        {
            return new CellRange[] { this } ;
        }
        if ( byValue && this.CheckFlagD ( ) && this.ReadNumber ( ) == value )
        {
            return new CellRange[] { this } ;
        }
        return null ;
    }

    public CellRange[] FindByText ( string text , EntryFlags flags )
    {
        this.CheckValid ( ) ;
        // Null or empty text returns null before the flags are checked, so an empty search never
        // throws for missing flags.
        if ( text == null || text.Length == 0 )
        {
            return null ;
        }
        bool byNumber = ( flags & EntryFlags.b ) == EntryFlags.b ;
        bool byFlagged = ( flags & EntryFlags.f ) == EntryFlags.f ;
        bool byLabel = ( flags & EntryFlags.c ) == EntryFlags.c ;
        bool byMerged = ( flags & EntryFlags.a ) == EntryFlags.a ;
        if ( !byNumber && !byFlagged && !byLabel && !byMerged )
        {
            throw new ArgumentException ( Module.Decode ( "" , 10 ) , Module.Decode ( "" , 10 ) ) ;
        }
        if ( !this.IsSingleCell ( ) )
        {
            return this.engine.GetRangesByText ( this , text , flags , false ) ;
        }
        // For a single cell the text tests run in the order a, b, c and then f. The first one that
        // matches returns the cell, and when none match the result is null.
        if ( byMerged && this.HasMergedCells ( ) && this.GetMergedText ( ) == text )
        {
            return new CellRange[] { this } ;
        }
        if ( byNumber && this.CheckFlagD ( ) && this.GetNumberText ( ) == text )
        {
            return new CellRange[] { this } ;
        }
        if ( byLabel && this.ReadLabel ( ) != null && this.ReadLabel ( ) == text )
        {
            return new CellRange[] { this } ;
        }
        if ( byFlagged && this.HasFlaggedCells ( ) && this.GetFlaggedText ( ) == text )
        {
            return new CellRange[] { this } ;
        }
        return null ;
    }

    private CellView2 BuildKey ( )
    {
        // Only a single cell has a slot key, and a block range throws CryptoException.
        if ( !this.IsSingleCell ( ) )
        {
            throw new CryptoException ( ) ;
        }
        NodeCollection3 nodes = this.engine.GetHitTester ( ) ;
        // The key combines the start column with the end row and is then looked up in the engine's
        // hit tester.
        long key = ToLinearIndex ( this.ColumnStart , this.RowEnd ) ;
        return nodes.FindSlot ( key ) ;
    }
}
