/*
 * Models one spreadsheet row. It holds nullable row attributes, where null means unset, a RowCells
 * collection built around the row, and a cell format that is built lazily from StyleIndex and the
 * stylesheet. Cells are reached in two ways: the Visit methods only look cells up and give null
 * for empty columns, while the Get methods create a missing cell through RowCells.AddNew. Changing
 * RowIndex makes each existing cell invalidate its reference. The range methods are lazy
 * iterators, so they look up or create cells only as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

namespace Valrozo.Documents.Spreadsheets
{
    public class Row
    {
        private Int32? _rowIndex;
        private CellFormat _cellFormat;

        private Boolean? _collapsed;
        private Boolean? _customFormat;
        private Boolean? _customHeight;
        private Double? _dyDescent;
        private Double? _height;
        private Boolean? _hidden;
        private Byte? _outlineLevel;
        private Int32? _firstColumnIndex;
        private Int32? _lastColumnIndex;
        private Boolean? _showPhonetic;
        private List<String> _spans;
        private Int32? _styleIndex;
        private Boolean? _thickBot;
        private Boolean? _thickTop;
        private RowCells _cells;
        private SheetDataCollection _parent;
        private Stylesheet2 _styleSheet;

        /// <summary>
        /// RowCells receives this row as its owner. StyleSheet starts as
        /// Stylesheet2.EmptyStyleSheet, so CellFormat has a stylesheet to build from before a real
        /// one is assigned.
        /// </summary>
        public Row()
        {
            Cells = new RowCells(this);

            StyleSheet = Stylesheet2.EmptyStyleSheet;
        }

        public Boolean? Collapsed
        {
            get { return _collapsed; }
            set { _collapsed = value; }
        }

        public Boolean? CustomFormat
        {
            get { return _customFormat; }
            set { _customFormat = value; }
        }

        public Boolean? CustomHeight
        {
            get { return _customHeight; }
            set { _customHeight = value; }
        }

        public Double? DyDescent
        {
            get { return _dyDescent; }
            set { _dyDescent = value; }
        }

        public Double? Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public Boolean? Hidden
        {
            get { return _hidden; }
            set { _hidden = value; }
        }

        public Byte? OutlineLevel
        {
            get { return _outlineLevel; }
            set { _outlineLevel = value; }
        }

        public Int32? FirstColumnIndex
        {
            get { return _firstColumnIndex; }
            internal set { _firstColumnIndex = value; }
        }

        public Int32? LastColumnIndex
        {
            get { return _lastColumnIndex; }
            internal set { _lastColumnIndex = value; }
        }

        public Int32? RowIndex
        {
            get { return _rowIndex; }
            // Null is rejected, so once the index is set it can't go back to unset. Assigning the
            // current value does nothing and skips the walk over the cells.
            set
            {
                if (value == null) { throw new ArgumentNullException("value"); }
                if (_rowIndex != value)
                {
                    _rowIndex = value;
                    UpdateChid();
                }
            }
        }

        /// <summary>
        /// Runs only when RowIndex actually changes, after the new value is stored. It touches each
        /// cell already present in Cells and creates none.
        /// </summary>
        private void UpdateChid()
        {
            foreach (Cell cell in Cells)
            {
                cell.InvalidateReference();
            }
        }

        public Boolean? ShowPhonetic
        {
            get { return _showPhonetic; }
            set { _showPhonetic = value; }
        }

        internal List<String> Spans
        {
            get { return _spans; }
            set { _spans = value; }
        }

        internal Int32? StyleIndex
        {
            get { return _styleIndex; }
            set { _styleIndex = value; }
        }

        public Boolean? ThickBot
        {
            get { return _thickBot; }
            set { _thickBot = value; }
        }

        public Boolean? ThickTop
        {
            get { return _thickTop; }
            set { _thickTop = value; }
        }

        public RowCells Cells
        {
            get { return _cells; }
            internal set { _cells = value; }
        }

        public CellFormat CellFormat
        {
            // Built once on first read from the StyleIndex and StyleSheet of that moment, then
            // cached. Changing either of them later doesn't rebuild it, but setting CellFormat to
            // null makes the next read rebuild it.
            get
            {
                if (_cellFormat == null)
                {
                    _cellFormat = new CellFormat(StyleIndex, StyleSheet);
                }
                return _cellFormat;
            }
            set { _cellFormat = value; }
        }

        internal SheetDataCollection Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        [CLSCompliant(false)]
        public Cell VisitCell(UInt32 columnIndex)
        {
            // Lookup only: an absent column gives null and leaves the row unchanged.
            Cell cell;
            return Cells.TryGetCell(columnIndex, out cell) ? cell : null;
        }

        public Cell VisitCell(Int32 columnIndex)
        {
            Cell cell;
            return Cells.TryGetCell(columnIndex, out cell) ? cell : null;
        }

        [CLSCompliant(false)]
        public Cell GetCell(UInt32 columnIndex)
        {
            // Returns the existing cell or adds one, so after the first call every later call for
            // the same column gives the same cell.
            Cell cell;
            return Cells.TryGetCell(columnIndex, out cell) ? cell : Cells.AddNew(columnIndex);
        }

        public Cell GetCell(Int32 columnIndex)
        {
            // Only the Int32 overload checks the sign, because a UInt32 column can't be negative.
            // For example, GetCell(-1) throws before any lookup.
            if (columnIndex < 0) { throw new ArgumentOutOfRangeException("columnIndex"); }
            Cell cell;
            return Cells.TryGetCell(columnIndex, out cell) ? cell : Cells.AddNew(columnIndex);
        }

        internal Stylesheet2 StyleSheet
        {
            get { return _styleSheet; }
            set { _styleSheet = value; }
        }

        internal Boolean IsCellFormatDirty()
        {
            // False when CellFormat has never been read, because no format object exists yet that
            // could carry changes.
            return _cellFormat == null ? false : _cellFormat.IsDirty;
        }

        [CLSCompliant(false)]
        public IEnumerable<Cell> GetCells(UInt32 firstColumnIndex, UInt32 lastColumnIndex)
        {
            // Lazy: nothing is created until enumeration reaches column i. Iterating GetCells(2,
            // 4) fully adds cells 2, 3 and 4 if they are missing, while stopping after the first
            // item adds only column 2. When first is greater than last, it yields nothing.
            for (UInt32 i = firstColumnIndex; i <= lastColumnIndex; i++)
            {
                yield return GetCell(i);
            }
        }

        public IEnumerable<Cell> GetCells(Int32 firstColumnIndex, Int32 lastColumnIndex)
        {
            // A negative bound throws from GetCell only when enumeration reaches that element, not
            // when GetCells is called.
            for (Int32 i = firstColumnIndex; i <= lastColumnIndex; i++)
            {
                yield return GetCell(i);
            }
        }

        [CLSCompliant(false)]
        public IEnumerable<Cell> VisitCells(UInt32 firstColumnIndex, UInt32 lastColumnIndex)
        {
            // Yields one entry per column, with null where no cell exists. So it gives last -
            // first + 1 items and never adds cells.
            for (UInt32 i = firstColumnIndex; i <= lastColumnIndex; i++)
            {
                yield return VisitCell(i);
            }
        }

        public IEnumerable<Cell> VisitCells(Int32 firstColumnIndex, Int32 lastColumnIndex)
        {
            for (Int32 i = firstColumnIndex; i <= lastColumnIndex; i++)
            {
                yield return VisitCell(i);
            }
        }

        public IEnumerable<Cell> VisitCells()
        {
            // Unlike the ranged overloads, it passes on whatever RowCells.VisitCells yields and
            // fills no gaps between columns.
            foreach (Cell cell in Cells.VisitCells())
            {
                yield return cell;
            }
        }

        public void Add(Cell cell)
        {
            // Rejects null before handing the cell to RowCells.Add.
            if (cell == null) { throw new ArgumentNullException("cell"); }
            Cells.Add(cell);
        }
    }
}
