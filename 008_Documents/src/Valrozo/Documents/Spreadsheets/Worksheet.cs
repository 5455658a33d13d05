using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A worksheet: its rows of cells, its columns, and the sheet parts read from and written to
    /// the worksheet part (views, formats, merged ranges, comments, hyperlinks, page setup...).
    /// The parts that the readers fill without creating them first exist from the start; the
    /// others stay null until they are set.
    /// </summary>
    public class Worksheet : Sheet
    {
        private SheetDataCollection sheetData;

        public Worksheet()
        {
            Cells = new Cells(this);
            Columns = new Columns();
            Columns.Parent = this;
            Drawings = new Drawings();
            Tables = new Tables();
            SheetViews = new SheetViews();
            SheetProtection = new SheetProtection();
            RowBreaks = new PageBreaks();
            ColumnBreaks = new PageBreaks();
            ConditionalFormattings = new ConditionalFormattings();
            Hyperlinks = new Hyperlinks();
            HeaderFooter = new HeaderFooter();
        }

        public Cells Cells { get; private set; }

        /// <summary>The rows, held by the sheet data part.</summary>
        public Rows Rows
        {
            get { return SheetData.a(); }
        }

        public Columns Columns { get; internal set; }

        internal SheetDataCollection SheetData
        {
            get
            {
                if (sheetData == null)
                    SheetData = new SheetDataCollection();
                return sheetData;
            }
            set
            {
                sheetData = value;
                if (value != null)
                    value.Worksheet = this;
            }
        }

        /// <summary>The cell at the reference, such as "A1"; a missing cell is created.</summary>
        public Cell this[string cellReference]
        {
            get { return Cells[cellReference]; }
        }

        public PageSetup PageSetup { get; set; }

        public PageMargins PageMargins { get; set; }

        public HeaderFooter HeaderFooter { get; set; }

        public PrintOptions PrintOptions { get; set; }

        public Comments Comments { get; set; }

        public Hyperlinks Hyperlinks { get; set; }

        public Drawings Drawings { get; internal set; }

        public Tables Tables { get; internal set; }

        public Valrozo.Documents.Drawing.Picture BackgroundPicture { get; set; }

        public SheetViews SheetViews { get; set; }

        public SheetProtection SheetProtection { get; set; }

        public MergeCells MergeCells { get; set; }

        public ConditionalFormattings ConditionalFormattings { get; set; }

        public DataValidations DataValidations { get; set; }

        public AutoFilter AutoFilter { get; set; }

        public SortState SortState { get; set; }

        public DataConsolidate DataConsolidate { get; set; }

        public PageBreaks RowBreaks { get; set; }

        public PageBreaks ColumnBreaks { get; set; }

        internal ShapeLayoutModel LegacyVmlDrawing { get; set; }

        internal string LegacyDrawing { get; set; }

        internal string LegacyDrawingHeaderFooter { get; set; }

        internal IdRecord DrawingHeaderFooter { get; set; }

        internal DataTable2 Scenarios { get; set; }

        internal TableDefinitionList ProtectedRanges { get; set; }

        internal WorksheetOptionsList CustomSheetViews { get; set; }

        internal StyleReference PhoneticProperties { get; set; }

        internal BoolAttributeModel SheetCalculationProperties { get; set; }

        internal EntryList CustomProperties { get; set; }

        internal ItemList2 CellWatches { get; set; }

        internal SheetProtectionList IgnoredErrors { get; set; }

        internal CellRecordList OleObjects { get; set; }

        internal BorderSides OutlineProperties { get; set; }

        public double? DefaultRowHeight { get; set; }

        public double? DefaultColumnWidth { get; set; }

        public int? BaseColumnWidth { get; set; }

        public bool? CustomHeight { get; set; }

        public bool? ZeroHeight { get; set; }

        public bool? ThickTop { get; set; }

        public bool? ThickBottom { get; set; }

        public byte? OutlineLevelRow { get; set; }

        public byte? OutlineLevelColumn { get; set; }

        internal double? DyDescent { get; set; }

        public Color TabColor { get; set; }

        internal string CodeName { get; set; }

        internal bool? FilterMode { get; set; }

        internal bool? Published { get; set; }

        internal bool? EnableFormatConditionsCalculation { get; set; }

        internal bool? SyncHorizontal { get; set; }

        internal bool? SyncVertical { get; set; }

        internal string SyncReference { get; set; }

        internal bool? TransitionEvaluation { get; set; }

        internal bool? TransitionEntry { get; set; }

        internal bool? AutoPageBreaks { get; set; }

        public bool? FitToPage { get; set; }

        #region Cells, rows and columns

        /// <summary>The cell at the given place; a missing cell (and row) is created.</summary>
        public Cell GetCell(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            if (columnIndex < 0)
                throw new ArgumentOutOfRangeException("columnIndex");
            return GetCell((uint)rowIndex, (uint)columnIndex);
        }

        [CLSCompliant(false)]
        public Cell GetCell(uint rowIndex, uint columnIndex)
        {
            Row row = Rows.GetRow(rowIndex);
            Cell cell;
            if (row.Cells.TryGetCell(columnIndex, out cell))
                return cell;
            return row.Cells.AddNew(columnIndex);
        }

        /// <summary>Puts the cell at the given place, in place of any cell there.</summary>
        public void SetCell(int rowIndex, int columnIndex, Cell cell)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            if (columnIndex < 0)
                throw new ArgumentOutOfRangeException("columnIndex");
            SetCell((uint)rowIndex, (uint)columnIndex, cell);
        }

        [CLSCompliant(false)]
        public void SetCell(uint rowIndex, uint columnIndex, Cell cell)
        {
            if (cell == null)
                throw new ArgumentNullException("cell");
            Row row = Rows.GetRow(rowIndex);
            cell.ColumnIndex = (int)columnIndex;
            row.Cells[columnIndex] = cell;
        }

        /// <summary>Every cell of the range, created where missing, row by row.</summary>
        public IEnumerable<Cell> GetCells(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            for (int rowIndex = firstRow; rowIndex <= lastRow; rowIndex++)
                for (int columnIndex = firstColumn; columnIndex <= lastColumn; columnIndex++)
                    yield return GetCell(rowIndex, columnIndex);
        }

        /// <summary>The cells of the range that exist, row by row; none is created.</summary>
        public IEnumerable<Cell> VisitCells(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            foreach (Row row in Rows.VisitRows(firstRow, lastRow))
                foreach (Cell cell in row.Cells.VisitCells(firstColumn, lastColumn))
                    yield return cell;
        }

        /// <summary>All cells that exist, row by row.</summary>
        public IEnumerable<Cell> VisitCells()
        {
            foreach (Row row in Rows.VisitRows())
                foreach (Cell cell in row.Cells.VisitCells())
                    yield return cell;
        }

        public Row GetRow(int rowIndex)
        {
            return Rows.GetRow(rowIndex);
        }

        public IEnumerable<Row> GetRows(int firstRow, int lastRow)
        {
            for (int rowIndex = firstRow; rowIndex <= lastRow; rowIndex++)
                yield return Rows.GetRow(rowIndex);
        }

        public IEnumerable<Row> VisitRows()
        {
            return Rows.VisitRows();
        }

        public IEnumerable<Row> VisitRows(int firstRow, int lastRow)
        {
            return Rows.VisitRows(firstRow, lastRow);
        }

        public IEnumerable<Column> GetColumns(int firstColumn, int lastColumn)
        {
            for (int columnIndex = firstColumn; columnIndex <= lastColumn; columnIndex++)
                yield return Columns.GetColumn(columnIndex);
        }

        public IEnumerable<Column> VisitColumns()
        {
            return Columns.VisitColumns();
        }

        public IEnumerable<Column> VisitColumns(int firstColumn, int lastColumn)
        {
            for (int columnIndex = firstColumn; columnIndex <= lastColumn; columnIndex++)
            {
                Column column = Columns.VisitColumn(columnIndex);
                if (column != null)
                    yield return column;
            }
        }

        #endregion

        #region Merged ranges, comments, pictures

        /// <summary>Merges the range; merging the same range again adds nothing.</summary>
        public void Merge(int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            string reference = CellAddress.GetRangeReference(firstRow, firstColumn, lastRow, lastColumn);
            if (MergeCells == null)
                MergeCells = new MergeCells();
            foreach (MergeCell mergeCell in MergeCells)
            {
                if (string.Compare(mergeCell.Reference, reference, true) == 0)
                    return;
            }
            MergeCells.Add(new MergeCell { Reference = reference });
        }

        /// <summary>Adds a comment at the reference, in place of any comment there.</summary>
        public void InsertComment(string reference, string text, string author)
        {
            if (Comments == null)
                Comments = new Comments();
            DeleteComment(reference);
            Comment comment = new Comment();
            comment.Reference = reference;
            comment.Author = author;
            comment.CommentText = new RichText(text);
            Comments.Add(comment);
        }

        public void DeleteComment(string reference)
        {
            if (Comments == null)
                return;
            Comments.RemoveAll(comment => string.Compare(comment.Reference, reference, true) == 0);
        }

        /// <summary>
        /// Places a picture between two cells given as BIFF anchors: the offsets in the left and
        /// right columns count 1/1024 of the column width, those in the top and bottom rows 1/256
        /// of the row height; the last two values shift the picture by whole pixels.
        /// </summary>
        public void AddPicture(int row, int column, int columnOffset, int lastColumn, int lastColumnOffset, int lastRow, int rowOffset, int lastRowOffset, int x, int y, Valrozo.Documents.Drawing.Picture picture)
        {
            PictureShape shape = new PictureShape();
            shape.Picture = picture;
            TwoCellAnchor anchor = new TwoCellAnchor();
            anchor.FromMarker = new Marker
            {
                RowIndex = row,
                RowOffset = ToEmu(RowHeightPixels(row) * rowOffset / 256.0 + y),
                ColumnIndex = column,
                ColumnOffset = ToEmu(ColumnWidthPixels(column) * columnOffset / 1024.0 + x)
            };
            anchor.ToMarker = new Marker
            {
                RowIndex = lastRow,
                RowOffset = ToEmu(RowHeightPixels(lastRow) * lastRowOffset / 256.0 + y),
                ColumnIndex = lastColumn,
                ColumnOffset = ToEmu(ColumnWidthPixels(lastColumn) * lastColumnOffset / 1024.0 + x)
            };
            Drawings.Add(new Drawing(anchor, shape));
        }

        private static int ToEmu(double pixels)
        {
            return (int)Math.Round(pixels * 9525);
        }

        /// <summary>
        /// The row where a height of the given pixels ends, counted from a pixel offset in the
        /// first row, and the pixel offset in that row.
        /// </summary>
        internal void a(int height, int fromRow, int fromOffset, out int toRow, out int toOffset)
        {
            int rest = height + fromOffset;
            int rowIndex = fromRow;
            int rowHeight = RowHeightPixels(rowIndex);
            while (rest >= rowHeight && rowHeight > 0)
            {
                rest -= rowHeight;
                rowIndex++;
                rowHeight = RowHeightPixels(rowIndex);
            }
            toRow = rowIndex;
            toOffset = rest;
        }

        /// <summary>
        /// The column where a width of the given pixels ends, counted from a pixel offset in the
        /// first column, and the pixel offset in that column.
        /// </summary>
        internal void b(int width, int fromColumn, int fromOffset, out int toColumn, out int toOffset)
        {
            int rest = width + fromOffset;
            int columnIndex = fromColumn;
            int columnWidth = ColumnWidthPixels(columnIndex);
            while (rest >= columnWidth && columnWidth > 0)
            {
                rest -= columnWidth;
                columnIndex++;
                columnWidth = ColumnWidthPixels(columnIndex);
            }
            toColumn = columnIndex;
            toOffset = rest;
        }

        /// <summary>The height of a row in pixels (96 per inch); a hidden row has none.</summary>
        private int RowHeightPixels(int rowIndex)
        {
            Row row = Rows.VisitRow(rowIndex);
            if (row != null && row.Hidden == true)
                return 0;
            double points = row != null && row.Height.HasValue ? row.Height.Value : GetDefaultRowHeight();
            return (int)Math.Round(points * 96 / 72);
        }

        /// <summary>The width of a column in pixels; a hidden column has none.</summary>
        private int ColumnWidthPixels(int columnIndex)
        {
            Column column = Columns.VisitColumn(columnIndex);
            if (column != null && column.Hidden == true)
                return 0;
            if (column != null && column.Width.HasValue && Workbook != null)
                return (int)Workbook.CharsToPixels(column.Width.Value);
            return (int)Math.Round(GetDefaultColumnWidth() * 96 / 72);
        }

        /// <summary>The default row height in points (15 when the sheet sets none).</summary>
        internal double GetDefaultRowHeight()
        {
            return DefaultRowHeight.HasValue ? DefaultRowHeight.Value : 15;
        }

        /// <summary>The default column width in points (48, that is 64 pixels, when the sheet sets none).</summary>
        internal double GetDefaultColumnWidth()
        {
            if (DefaultColumnWidth.HasValue && Workbook != null)
                return Workbook.CharsToPixels(DefaultColumnWidth.Value) * 72 / 96;
            return 48;
        }

        #endregion
    }

    /// <summary>
    /// The sheet data part of a worksheet: its rows.
    /// </summary>
    internal class SheetDataCollection
    {
        private readonly Rows rows = new Rows();

        internal Worksheet Worksheet { get; set; }

        public Rows a()
        {
            return rows;
        }

        /// <summary>The worksheet, which keeps the comments of its cells.</summary>
        internal Worksheet GetCommentsPart()
        {
            return Worksheet;
        }
    }

    /// <summary>
    /// A sheet part that holds one flag (sheetCalcPr: fullCalcOnLoad).
    /// </summary>
    internal class BoolAttributeModel
    {
        private bool? value;

        public bool? a()
        {
            return value;
        }

        public void a(bool? value)
        {
            this.value = value;
        }
    }
}
