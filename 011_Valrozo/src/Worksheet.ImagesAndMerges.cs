/*
 * Worksheet helpers for cell-store lookups, deep cloning, image rendering, row-height remapping
 * and single-cell formatting copies. Cell-store keys come from CellRange2.ToLinearIndex(column,
 * row) on 1-based positions, and HasCell, RemoveCellsWithin and ToCellArray share them. Clone4
 * copies each per-sheet collection with the clone as owner and only then registers the clone with
 * its document. The three render entry points all end in RenderImageCore, which hands the sheet to
 * a new ReportRenderer. RemapRows copies the source's row data and then rescales row heights, and
 * CopyFormattingWith copies the style, record or value, and link of one cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
    /// <summary>
    /// Scans the rows of the range for the first row with an entry inside the column span and
    /// reports whether one was found. Columns become 0-based, and iRowEnd (the range's GetRowStart)
    /// acts as the exclusive 0-based end. Rows without a record are skipped.
    /// </summary>
    internal bool HasAdjacentConflict(CellRange2 objRange)
    {
        BinaryTableReader objRow;
        bool bFound;
        int iFirstColumn;
        int iLastColumn;
        int iRow;
        int iRowEnd;
        int iNext;

        bFound = false;
        iFirstColumn = objRange.FirstColumn() - 1;
        iLastColumn = objRange.GetColumnEnd() - 1;
        iRow = objRange.FirstRow() - 1;
        iRowEnd = objRange.GetRowStart();

        for (; iRow < iRowEnd; iRow++)
        {
            objRow = cellStore.RowData().Cells.GetRecord(iRow);
            if (objRow == null)
            {
                continue;
            }

            if (bFound)
            {
                // After the first hit, every later row is clipped over the whole column span.
                objRow.ApplyClipRange(iFirstColumn, iLastColumn, GetEnvironment().GetMode());
                continue;
            }

            iNext = objRow.NextOffset(iFirstColumn, iLastColumn);
            // For the first hit, clipping starts one column after it. For example, a span of
            // 0-based columns 2..5 with NextOffset returning 3 clips columns 4..5 of that row.
            if (iNext <= iLastColumn)
            {
                bFound = true;
                objRow.ApplyClipRange(iNext + 1, iLastColumn, GetEnvironment().GetMode());
            }
        }
        return bFound;
    }

    /// <summary>
    /// Removes every cell key inside a 0-based rectangle from the map. Because Right and Bottom are
    /// X+Width and Y+Height and the loops are inclusive, a zero-size rectangle removes exactly one
    /// cell; for example, Rectangle(1, 2, 0, 0) removes only the key for column 2, row 3.
    /// </summary>
    private static void RemoveCellsWithin(IDictionary mapCells, Rectangle rectArea)
    {
        int iTop;
        int iLeft;
        int iBottom;
        int iRight;
        int iRow;
        int iColumn;

        if (mapCells == null)
        {
            throw new ArgumentNullException(Module.Decode("", 7));
        }

        iTop = rectArea.Top + 1;
        iLeft = rectArea.Left + 1;
        iBottom = rectArea.Bottom + 1;
        iRight = rectArea.Right + 1;

        for (iRow = iTop; iRow <= iBottom; iRow++)
        {
            for (iColumn = iLeft; iColumn <= iRight; iColumn++)
            {
                mapCells.Remove(CellRange2.ToLinearIndex(iColumn, iRow));
            }
        }
    }

    /// <summary>
    /// Builds a full copy of this sheet for a new owner. Transient view state is cleared, and each
    /// collection is cloned or transformed with the clone as its owner. Shapes starts as a new
    /// empty collection, so shapes are not carried over. The clone is registered with its document
    /// only after every field is set. A null owner throws.
    /// </summary>
    public override object Clone4(object objOwner, bool bFull)
    {
        Worksheet objClone;

        if (objOwner == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }

        Refresh();

        objClone = (Worksheet)base.Clone4(objOwner, bFull);

        objClone.activeRegion = null;
        objClone.dragState = null;

        objClone.Comments = (IndexBlock)DeepCopyHelper.CloneOrNull((ICloneable)Comments);
        objClone.bands = DeepCopyHelper.DeepCloneArrayList(bands);
        objClone.deferredList = DeepCopyHelper.DeepCloneArrayList(deferredList);
        objClone.entries = DeepCopyHelper.DeepCloneArrayList(entries);
        objClone.dirtyFrames = DeepCopyHelper.DeepCloneArrayList(dirtyFrames);

        if (linkedEntries != null)
        {
            objClone.linkedEntries = (EntryCollection)linkedEntries.Copy();
        }

        if (primaryCache != null)
        {
            objClone.primaryCache = primaryCache.Copy();
            // The secondary cache is copied only inside the primary-cache check, so it depends on
            // the primary cache being present.
            objClone.secondaryCache = secondaryCache.Copy();
        }

        objClone.cells = DeepCopyHelper.DeepCloneNodeArray(cells);
        objClone.CellValues = (NodeCollection3)DeepCopyHelper.TransformOrNull(CellValues, objClone);
        objClone.Shapes = new EntryCollection2(Owner(), this);
        objClone.Header = Header.CloneFor(objClone);
        objClone.Protection = (ChangeLog)DeepCopyHelper.TransformOrNull(Protection, objClone);
        objClone.dataBinding = dataBinding.CloneFor(objClone);
        objClone.columnMap = (ColumnMap)DeepCopyHelper.TransformOrNull(columnMap, objClone);
        objClone.hyperlinks = (HyperlinkCollection)DeepCopyHelper.TransformOrNull(hyperlinks, objClone);
        objClone.Rows = (KeyedItemList)DeepCopyHelper.TransformOrNull(Rows, objClone);
        objClone.cellStore = cellStore.CloneFor(objClone);

        objClone.document.Registry().Register(objClone);

        return objClone;
    }

    /// <summary>
    /// Converts points to document units and then to pixels, and the cast truncates the fractional
    /// pixel toward zero.
    /// </summary>
    internal int ScaleToInt(double dValue)
    {
        double dScaled;

        dScaled = document.PointsToUnits(dValue);

        return (int)document.UnitsToPixels(dScaled);
    }

    /// <summary>
    /// Compares two records field by field and stops at the first difference. The two token lists,
    /// compared with FormulaToken.AreEqual, are checked last. A null first record matches only a
    /// null second record.
    /// </summary>
    private bool AreEquivalent(RecordTable3 objFirst, RecordTable3 objSecond)
    {
        if (objFirst == null)
        {
            return objSecond == null;
        }

        if (objFirst.Kind() != objSecond.Kind())
        {
            return false;
        }
        if (objFirst.Role() != objSecond.Role())
        {
            return false;
        }
        if (objFirst.Title() != objSecond.Title())
        {
            return false;
        }
        if (objFirst.Path() != objSecond.Path())
        {
            return false;
        }
        if (objFirst.Phase() != objSecond.Phase())
        {
            return false;
        }
        if (objFirst.Visible() != objSecond.Visible())
        {
            return false;
        }
        if (objFirst.Enabled() != objSecond.Enabled())
        {
            return false;
        }
        if (objFirst.Locked() != objSecond.Locked())
        {
            return false;
        }
        if (objFirst.Hidden() != objSecond.Hidden())
        {
            return false;
        }
        if (objFirst.ReadOnly() != objSecond.ReadOnly())
        {
            return false;
        }
        if (objFirst.Description() != objSecond.Description())
        {
            return false;
        }
        if (objFirst.Name() != objSecond.Name())
        {
            return false;
        }
        if (!FormulaToken.AreEqual(objFirst.PrimaryBlocks(), objSecond.PrimaryBlocks()))
        {
            return false;
        }

        return FormulaToken.AreEqual(objFirst.SecondaryBlocks(), objSecond.SecondaryBlocks());
    }

    internal bool HasCell(int iRow, int iColumn)
    {
        long lKey;

        Refresh();

        lKey = CellRange2.ToLinearIndex(iColumn, iRow);

        return cellStore.Contains(lKey);
    }

    /// <summary>
    /// Turns a list of boxed long cell keys into ranges, taking the row from GetRowPart and the
    /// column from LowWord. Returns null for a null or empty list instead of an empty array.
    /// </summary>
    private CellRange[] ToCellArray(ArrayList lstKeys)
    {
        CellRange[] arrRanges;
        long lKey;
        int i;

        if (lstKeys == null || lstKeys.Count == 0)
        {
            return null;
        }

        arrRanges = new CellRange[lstKeys.Count];

        for (i = 0; i < arrRanges.Length; i++)
        {
            lKey = (long)lstKeys[i];
            arrRanges[i] = GetRangeByPoint(CellRange2.GetRowPart(lKey), CellRange2.LowWord(lKey));
        }

        return arrRanges;
    }

    /// <summary>
    /// Creates a range for the record through the environment and stores it in the cell store under
    /// that range's own CellKey. A null record throws.
    /// </summary>
    private CellRange AddEntry(RecordBase2 objRecord)
    {
        CellRange2 objRange;

        if (objRecord == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }

        Refresh();

        objRange = GetEnvironment().CreateRange(this, objRecord, false);
        cellStore.Add(objRange.CellKey(), objRange);

        return objRange;
    }

    /// <summary>
    /// Gets a style index from the view and returns the index of a format derived from that style's
    /// format. int.MinValue from Reset means no index and throws.
    /// </summary>
    private int ResolveKey(CellView objView)
    {
        CellFormat5 objFormat;
        int iIndex;

        if (objView == null)
        {
            throw new ArgumentNullException(Module.Decode("", 0));
        }

        iIndex = ((ICountable)objView).Reset();

        if (iIndex == int.MinValue)
        {
            throw new ArgumentException(Module.Decode("", 0));
        }

        objFormat = document.Styles().GetFormat(iIndex);

        // The rows and columns take a cell format of the style (an XF whose parent is the style's XF).
        return objFormat.Derive().GetIndex();
    }

    /// <summary>
    /// Renders with ToggleMode.Off, no output stream and the EmfOnly type.
    /// </summary>
    internal Image RenderImage(int iFirstRow, int iFirstColumn, int iLastRow, int iLastColumn)
    {
        return RenderImageWithStream(iFirstRow, iFirstColumn, iLastRow, MaxColumn(), ToggleMode.Off, null);
    }

    /// <summary>
    /// Uses EmfType.EmfOnly while keeping the caller's mode and stream.
    /// </summary>
    internal Image RenderImageWithStream(int iFirstRow, int iFirstColumn, int iLastRow, int iLastColumn, ToggleMode kMode, Stream objStream)
    {
        return RenderImageCore(iFirstRow, iFirstColumn, iLastRow, iLastColumn, kMode, objStream, EmfType.EmfOnly);
    }

    /// <summary>
    /// Always uses ToggleMode.On and lets the caller choose the EMF type.
    /// </summary>
    internal Image RenderEmfImage(int iFirstRow, int iFirstColumn, int iLastRow, int iLastColumn, EmfType enumVectType, Stream objStream)
    {
        return RenderImageCore(iFirstRow, iFirstColumn, iLastRow, iLastColumn, ToggleMode.On, objStream, enumVectType);
    }

    internal Image RenderImageCore(int iFirstRow, int iFirstColumn, int iLastRow, int iLastColumn, ToggleMode kMode, Stream objStream, EmfType enumType)
    {
        ReportRenderer objRender;

        objRender = new ReportRenderer();

        return objRender.RenderImageCore(this, iFirstRow, iFirstColumn, iLastRow, iLastColumn, kMode, objStream, enumType);
    }

    /// <summary>
    /// Appends clones of the source's entries to this sheet's pending-edit list, keeping what is
    /// already there, and then clones the source's data binding for this sheet. When the source has
    /// no entry list, it returns before the binding is copied.
    /// </summary>
    internal void CopyEntriesFrom(Worksheet objSource)
    {
        ArrayList lstSource;
        ArrayList lstTarget;
        int iCount;
        int i;

        if (objSource == null)
        {
            throw new ArgumentNullException(Module.Decode("", 10));
        }

        lstSource = objSource.entries;
        if (lstSource == null)
        {
            return;
        }

        lstTarget = PendingEdits();
        iCount = lstSource.Count;
        for (i = 0; i < iCount; i++)
        {
            lstTarget.Add(DeepCopyHelper.CloneOrNull((ICloneable)lstSource[i]));
        }

        dataBinding = objSource.dataBinding.CloneFor(this);
    }

    /// <summary>
    /// Merges the source row records into the target for each row index from FirstIndex to
    /// LastIndex. A negative FirstIndex means there are no rows. Missing target rows are created on
    /// demand, and cell data is copied only when bCopyCells is set.
    /// </summary>
    private void MergeRanges(CellRow objSource, CellRow objTarget, bool bCopyCells)
    {
        BinaryTableReader objSourceRow;
        BinaryTableReader objTargetRow;
        int iRow;
        int iLast;

        if (objSource == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }

        if (objTarget == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }

        if (objSource.FirstIndex < 0)
        {
            return;
        }

        iLast = objSource.LastIndex;
        for (iRow = objSource.FirstIndex; iRow <= iLast; iRow++)
        {
            objSourceRow = objSource.Cells.GetRecord(iRow);
            objTargetRow = objTarget.Cells.GetRecord(iRow);

            if (objSourceRow == null)
            {
                // A source gap truncates the target at that row only when the target row holds no
                // records and cells are being copied.
                if (objTargetRow != null && objTargetRow.GetRecordLimit() == 0 && bCopyCells)
                {
                    objTarget.TruncateAt(iRow);
                }
                continue;
            }

            // Row indexes here are 0-based, so the 1-based row is passed on. The column values
            // below get the same +1.
            SetMinimumRow(iRow + 1);

            if (objTargetRow == null)
            {
                objTargetRow = new BinaryTableReader(iRow, GetEnvironment().GetDefaults(), objTarget.Context.GetVersion());
                objTarget.SetCell(iRow, objTargetRow);
            }

            if (bCopyCells)
            {
                objTargetRow.CopyFrom(objSourceRow);
            }

            if (objSourceRow.GetRecordLimit() > 0)
            {
                SetMinimumColumn(objSourceRow.GetBaseOffset() + 1);
                SetMinimumColumn(objSourceRow.GetExtraCount() + 1);
                objTargetRow.MergeFrom(objSourceRow, GetWorkbook().GetMode(), objTarget.Context.GetOptions());
            }
        }
    }

    internal void CopyFormatting2(CellRange objTarget, CellRange objSource)
    {
        CopyFormattingWith(objTarget, objSource, PrintFlags.Formatting);
    }

    /// <summary>
    /// Copies one cell's style, content and link onto another cell, and both must be single cells.
    /// A CellBuffer record is cloned, moved to the target's 0-based row and column, and given
    /// cloned tokens. Any other source has its value copied instead.
    /// </summary>
    internal void CopyFormattingWith(CellRange objTarget, CellRange objSource, PrintFlags kFlags)
    {
        CellRange2 objTargetCell;
        CellRange2 objSourceCell;
        CellBuffer objBuffer;
        CellBuffer objCopy;
        int iRowOffset;
        int iColumnOffset;

        if (objTarget == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }

        if (objSource == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }

        objTargetCell = (CellRange2)objTarget;
        objSourceCell = (CellRange2)objSource;

        if (!objTargetCell.IsSingleCell() || !objSourceCell.IsSingleCell())
        {
            throw new ArgumentException(Module.Decode("", 6));
        }

        objTargetCell.ApplyStyle(objSourceCell.GetStyle());

        if (objSourceCell.GetRecord() != null && objSourceCell.GetRecord() is CellBuffer)
        {
            // A marked source returns after the style is applied, so neither content nor link is
            // copied.
            if (objSource.HasMark())
            {
                return;
            }

            objBuffer = (CellBuffer)objSourceCell.GetRecord();
            objCopy = (CellBuffer)objBuffer.Clone();
            ((DataRecordBase)objCopy).LeftValue((ushort)(objTarget.FirstRow() - 1));
            ((DataRecordBase)objCopy).RightValue((ushort)(objTarget.FirstColumn() - 1));

            // With Merged set, tokens are shifted by the distance between the cells; for example,
            // source (2,3) and target (5,4) give offsets 3 and 1. Without it, tokens are copied
            // unchanged.
            if ((kFlags & PrintFlags.Merged) != 0)
            {
                iRowOffset = objTarget.FirstRow() - objSource.FirstRow();
                iColumnOffset = objTarget.FirstColumn() - objSource.FirstColumn();
            }
            else
            {
                iRowOffset = 0;
                iColumnOffset = 0;
            }

            objCopy.SetTokens(CloneItems(objBuffer.GetTokens(), iRowOffset, iColumnOffset));
            objTargetCell.AttachRecord(objCopy);
        }
        else
        {
            objTarget.SetValue(objSource.GetValue());
        }

        LinkFormat(objSourceCell, objTargetCell);
    }

    /// <summary>
    /// Hands the save to the cell store, then commits the layout of the range stored at lKey, if
    /// one exists.
    /// </summary>
    internal void SaveTo(CellAddress objAddress, string strName, IDictionary mapFirst, long lKey, Document2 objDocument, IDictionary mapSecond, PrintFlags kFlags)
    {
        CellRange2 objRange;

        Refresh();

        cellStore.SaveTo(objAddress, strName, mapFirst, lKey, objDocument, mapSecond, kFlags);

        objRange = cellStore.Find(lKey);
        if (objRange != null)
        {
            objRange.CommitLayout();
        }
    }

    /// <summary>
    /// Copies the source's row data into this sheet up to the shorter array length, then applies
    /// the selection mapping. When the source sheet's id maps to a different id, heights are
    /// adjusted. Index 0 is skipped. Rows returned by FillMissingCells all take the height of the
    /// first such row, which is set from the source. Every other row is scaled by the ratio
    /// measured on the first non-listed row.
    /// </summary>
    internal void RemapRows(Worksheet objSource, Dictionary<int, int> mapIndexes)
    {
        CellData[] arrCells;
        List<int> lstRows;
        CellData objCell;
        double dRatio;
        int iHeight;
        int iPosition;
        int iSourceKey;
        int iTargetKey;
        int iBefore;
        int i;

        if (objSource == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        arrCells = DeepCopyHelper.DeepCloneNodeArray(objSource.cells);
        Array.Copy(arrCells, cells, Math.Min(arrCells.Length, cells.Length));
        MapSelection(cells, objSource, mapIndexes);

        // Without a map, or without an entry for the source id, the copied data is left as is.
        if (mapIndexes == null)
        {
            return;
        }

        iSourceKey = objSource.Descriptor().Id();
        if (!mapIndexes.TryGetValue(iSourceKey, out iTargetKey))
        {
            return;
        }

        lstRows = null;
        if (iTargetKey != iSourceKey)
        {
            lstRows = FillMissingCells(cells, iTargetKey);
        }

        dRatio = -1d;
        iHeight = -1;
        iPosition = 0;

        for (i = 1; i < cells.Length; i++)
        {
            objCell = cells[i];
            if (objCell == null)
            {
                continue;
            }

            if (ConsumeIndex(lstRows, ref iPosition, i))
            {
                if (iHeight >= 0)
                {
                    objCell.SetHeight((ushort)iHeight);
                }
                else
                {
                    SetRowValue(i, objSource.GetRowIndex(i));
                    iHeight = objCell.Height();
                }
            }
            else if (dRatio < 0d)
            {
                iBefore = objCell.Height();
                SetRowValue(i, objSource.GetRowIndex(i));
                // The ratio is new height over old height; for example, 300 growing to 450 gives
                // 1.5, so a later row of 200 becomes 300. The ushort cast truncates any fraction.
                dRatio = (double)objCell.Height() / (double)iBefore;
            }
            else
            {
                objCell.SetHeight((ushort)(objCell.Height() * dRatio));
            }
        }
    }

    /// <summary>
    /// Attaches the source cell's link to the target cell only when one exists, so a target's own
    /// link is otherwise left in place. Both ranges must be single cells.
    /// </summary>
    private void LinkFormat(CellRange2 objSource, CellRange2 objTarget)
    {
        if (objSource == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (objTarget == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (!objSource.IsSingleCell() || !objTarget.IsSingleCell())
        {
            throw new ArgumentException(Module.Decode("", 9));
        }

        if (objSource.GetLink() != null)
        {
            objTarget.AttachLink(objSource.GetLink());
        }
    }

    internal void MergeUndoLog(Worksheet objSource)
    {
        if (objSource == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }

        // Appends the source's row items to this sheet's Rows without clearing the existing ones.
        Rows.AddRange(objSource.Rows);
    }

    /// <summary>
    /// Fills a block of rows or columns with copies of one neighbouring row or column. For
    /// Tier.Above the source is the row or column just before iStart; for any other non-standard
    /// tier it is the first one after the block. For example, iStart 5 and iCount 3 copy row 4
    /// (Above) or row 8 into rows 5 to 7. Tier.Standard does nothing.
    /// </summary>
    private void ShiftCells(int iStart, int iCount, Tier kTier, bool bRows)
    {
        int iSource;
        int iEnd;
        int iWidth;
        int iIndex;

        if (kTier == Tier.Standard)
        {
            return;
        }

        iSource = kTier == Tier.Above ? iStart - 1 : iStart + iCount;
        iEnd = iStart + iCount;

        if (bRows)
        {
            iWidth = maxColumn - minColumn + 1;
            for (iIndex = iStart; iIndex < iEnd; iIndex++)
            {
                ShiftCells(iSource, minColumn, 1, iWidth, iIndex, minColumn, this, false);
            }
        }
        else
        {
            for (iIndex = iStart; iIndex < iEnd; iIndex++)
            {
                ShiftCells(minRow, iSource, rowCount, 1, minRow, iIndex, this, false);
            }
        }
    }
}
