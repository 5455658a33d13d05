using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A continuous rectangular region of cells.
    /// </summary>
    /// <remarks>
    /// <para>To create a range object, you must supply the coordinates of the four corners (first row, first column, last row, last column) and the hosting worksheet.  Number of rows including both the first and last rows must not exceed the maximum number of rows in a worksheet; and number of columnc including both the first and last columns must not exceed the maximum number of columns in a worksheet.</para>
    /// <para>Any updates to the range, such as changing the value in a cell, is made directly to the cells being represented in a worksheet.  In this respect, a range is merely a convenient mechanism for combining a sub-set of cells in a worksheet.</para>
    /// </remarks>
    public class Range : IRange
    {
        /// <summary>
        /// Cached view of the range's format, built lazily by the CellFormat getter from the first
        /// cell found and replaced by the setter. It is not rebuilt when cells change through other
        /// paths, so it can go stale.
        /// </summary>
        private RangeCellFormat m_cellFormat;

        #region Constructors

        /// <summary>
        /// Kept private so every range is built through a constructor that checks its bounds and
        /// worksheet.
        /// </summary>
        private Range()
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="Range"/>.
        /// </summary>
        /// <param name="firstRow">
        /// <para>The first row in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="firstColumn">
        /// <para>The first column in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="lastRow">
        /// <para>The last row in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="lastColumn">
        /// <para>The last column in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="worksheet">
        /// <para>The worksheet hosting the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///   <para><paramref name="firstRow"/> or <paramref name="lastRow"/> is less than 0.</para>
        ///   <para>-or-</para>
        ///   <para><paramref name="firstColumn"/> or <paramref name="lastColumn"/> is less than 0.</para>
        ///   <para>-or-</para>
        ///   <para><paramref name="firstRow"/> is greater than <paramref name="lastRow"/>.</para>
        ///   <para>-or-</para>
        ///   <para><paramref name="firstColumn"/> is greater than <paramref name="lastColumn"/>.</para>
        /// </exception>
        public Range(int firstRow, int firstColumn,
            int lastRow, int lastColumn,
            Worksheet worksheet)
        {
            // Each bound is checked on its own before the ordering checks, so a negative value is
            // reported against the parameter name rather than as an ordering error.
            if (firstRow < 0)
                throw new ArgumentOutOfRangeException("firstRow");

            if (firstColumn < 0)
                throw new ArgumentOutOfRangeException("firstColumn");

            if (lastRow < 0)
                throw new ArgumentOutOfRangeException("lastRow");

            if (lastColumn < 0)
                throw new ArgumentOutOfRangeException("lastColumn");

            // Equal first and last values are allowed, so the smallest range is a single cell. For
            // example, (2, 3, 2, 3) gives RowCount 1 and ColumnCount 1.
            if (firstRow > lastRow)
                throw new ArgumentOutOfRangeException("firstRow is greater than lastRow");

            if (firstColumn > lastColumn)
                throw new ArgumentOutOfRangeException("firstColumn is greater than lastColumn");

            // The worksheet is checked last, so a call with both bad bounds and a null worksheet
            // reports the bounds error.
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            FirstRow = firstRow;
            FirstColumn = firstColumn;
            LastColumn = lastColumn;
            LastRow = lastRow;
            Worksheet = worksheet;
        }

        /// <summary>
        /// Creates a new instance of <see cref="Range"/>.
        /// </summary>
        /// <param name="firstRow">
        /// <para>The first row in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="firstColumn">
        /// <para>The first column in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="lastRow">
        /// <para>The last row in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="lastColumn">
        /// <para>The last column in the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <param name="worksheet">
        /// <para>The worksheet hosting the range.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        ///   <para><paramref name="firstRow"/> is greater than <paramref name="lastRow"/>.</para>
        ///   <para>-or-</para>
        ///   <para><paramref name="firstColumn"/> is greater than <paramref name="lastColumn"/>.</para>
        /// </exception>
        [System.CLSCompliant(false)]
        public Range(uint firstRow, uint firstColumn,
            uint lastRow, uint lastColumn,
            Worksheet worksheet)
        {
            // Unsigned input cannot be negative, so only the ordering and null checks are needed
            // here.
            if (firstRow > lastRow)
                throw new ArgumentOutOfRangeException("firstRow is greater than lastRow");

            if (firstColumn > lastColumn)
                throw new ArgumentOutOfRangeException("firstColumn is greater than lastColumn");

            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            // The casts are unchecked by default, so a value above int.MaxValue wraps to a
            // negative index instead of throwing.
            FirstRow = (int)firstRow;
            FirstColumn = (int)firstColumn;
            LastColumn = (int)lastColumn;
            LastRow = (int)lastRow;
            Worksheet = worksheet;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Applies the given cell format to all cells in the range.
        /// </summary>
        /// <param name="format">
        /// <para>The cell format to apply.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   <para><paramref name="format"/> is <see langword="null"/> or empty.</para>
        /// </exception>
        public void ApplyCellFormat(CellFormat format)
        {
            // Resolve the index before touching any cell, so a null format leaves every cell
            // unchanged.
            if (format == null)
                throw new ArgumentNullException("format");

            // find existing cell format that matches the given cell format or create a new one.
            int index = Worksheet.Workbook.StyleSheeet.IndexCellFormat(format);

            // apply cell format to all cells in the range
            foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
            {
                // Null entries from GetCells are skipped here, while the value setters assign to
                // every entry without checking for null.
                if (cell != null)
                {
                    // The index is only meaningful against the workbook stylesheet, so both are
                    // set together on each cell.
                    cell.StyleIndex = index;
                    cell.Stylesheet = Worksheet.Workbook.StyleSheeet;
                    // the cell's own cached format is built again from the new index
                    cell.CellFormat = null;
                }
            }

            // the cells now carry a new format, so the cached view is rebuilt on next read
            m_cellFormat = null;
        }

        /// <summary>
        /// Attmpts to merge the cells in the given range.
        /// </summary>
        public void Merge()
        {
            // The result of the merge, and what happens when the range overlaps an existing merged
            // area, are left to Worksheet.Merge.
            Worksheet.Merge(FirstRow, FirstColumn, LastRow, LastColumn);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of columns in the range.
        /// </summary>
        /// <value><b>int</b> that specifies a given object's number of columns.</value>
        public int ColumnCount
        {
            // Both bounds are inclusive. For example, columns 2 through 5 give 5 - 2 + 1 = 4.
            get { return LastColumn - FirstColumn + 1; }
        }

        /// <summary>
        /// Specifies the column width.
        /// </summary>
        /// <value>
        /// The width of every column in the range.  You can also retrieve the width of a column, but only if all columns in the range share the same width.  <see langword="null"/> if columns in the range have differnet widths.
        /// </value>
        public double? ColumnWidth
        {
            // The first existing column's width is returned without comparing it to the others.
            // Null is returned only when VisitColumns yields no existing column in the span.
            get
            {
                // merely return the width of the first column.  We will assume that other columns in the range share the same width.
                foreach (Column column in Worksheet.VisitColumns(FirstColumn, LastColumn))
                {
                    if (column != null)
                        return column.Width;
                }

                return null;
            }
            // GetColumns is used here instead of VisitColumns, so a column missing from the sheet
            // is expected to be created before its width is set.
            set
            {
                // set the given width to all columns in the range.
                foreach (Column column in Worksheet.GetColumns(FirstColumn, LastColumn))
                {
                    column.Width = value;
                }
            }
        }


        /// <summary>
        /// Specifies the columns that bound this range.
        /// </summary>
        /// <value>Zero-based column index of the first column in this range.</value>
        public int FirstColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// Specifies the rows that bound this range.
        /// </summary>
        /// <value>Zero-based row index of the first row in this range.</value>
        public int FirstRow
        {
            get;
            private set;
        }

        /// <summary>
        /// Specifies the columns that bound this range.
        /// </summary>
        /// <value>Zero-based column index of the last column in this range.</value>
        public int LastColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// Specifies the rows that bound this range.
        /// </summary>
        /// <value>Zero-based row index of the last row in this range.</value>
        public int LastRow
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the number of rows in the range.
        /// </summary>
        /// <value>Number of rows in the range.</value>
        public int RowCount
        {
            get { return LastRow - FirstRow + 1; }
        }

        /// <summary>
        /// Specifies the row height.
        /// </summary>
        /// <value>The height of every row in the range.  You can also retrieve the height of a row, but only if all rows in the range share the same height.  <see langword="null"/> if rows in the range have differnet heights.</value>
        public double? RowHeight
        {
            // Like ColumnWidth, this reads only the first existing row and returns null only when
            // none of the rows exist.
            get
            {
                // merely return the height of the first row.  We will assume that other rows in the range share the same height.
                foreach (Row row in Worksheet.VisitRows(FirstRow, LastRow))
                {
                    if (row != null)
                        return row.Height;
                }

                return null;
            }
            set
            {
                // set the given height to all rows in the range.
                foreach (Row row in Worksheet.GetRows(FirstRow, LastRow))
                {
                    row.Height = value;
                    // CustomHeight is set alongside Height, so every row's height is flagged as
                    // custom.
                    row.CustomHeight = true;
                }
            }
        }

        /// <summary>
        /// Gets the worksheet hosting this range.
        /// </summary>
        /// <value>The worksheet that hosts this cell.</value>
        public Worksheet Worksheet
        {
            get;
            private set;
        }

        #endregion
        #region IEnumerable<Cell> Members

        /// <summary>
        /// Gets enumerator that enumerates all cells in this range.
        /// </summary>
        /// <returns>Enumerator that can enumerate all cells in this range.</returns>
        public System.Collections.Generic.IEnumerator<Cell> GetEnumerator()
        {
            // This is a deferred iterator, so the worksheet's cells are fetched only when
            // enumeration starts, not when GetEnumerator is called.
            foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                yield return cell;
        }

        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        #region IValue Members

        /// <summary>
        /// Gets the text of the first cell in the range.
        /// </summary>
        /// <remarks>Setting this property updates the value of all cells in the range.</remarks>
        /// <value>The string value.</value>
        public string Text
        {
            // The getters read through VisitCells and skip null entries, while the setters write
            // through GetCells to every cell. Reading an untouched range returns null rather than
            // creating cells.
            get
            {
                foreach (Cell cell in Worksheet.VisitCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    if (cell != null)
                        return cell.Text;
                }

                return null;
            }
            set
            {
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    cell.Text = value;
                }
            }
        }

        /// <summary>
        /// Specifies the formula that evaluates to this range's value.
        /// </summary>
        /// <remarks>Setting this property updates the value of all cells in the range.</remarks>
        /// <value>The string value.</value>
        public string Formula
        {
            get
            {
                foreach (Cell cell in Worksheet.VisitCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    if (cell != null)
                        return cell.Formula;
                }

                return null;
            }
            set
            {
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    cell.Formula = value;
                }
            }
        }

        /// <summary>
        /// Gets cell format settings.
        /// </summary>
        /// <remarks>Setting this property updates the cell format of all cells in the range.</remarks>
        /// <value>A <see cref="Format"/> object that includes cell format, font, border, fill, and protection.</value>
        public CellFormat CellFormat
        {
            get
            {
                // The cached format is built once, from a copy of the first existing cell's
                // format. Later changes to the cells are not reflected until the setter replaces
                // it or ApplyCellFormat clears it.
                if (m_cellFormat == null)
                {
                    // If no cell exists yet, the cache stays null and this getter returns null.
                    foreach (Cell cell in Worksheet.VisitCells(FirstRow, FirstColumn, LastRow, LastColumn))
                    {
                        if (cell != null)
                        {
                            m_cellFormat = new RangeCellFormat(this, cell.CellFormat.Copy());
                            break;
                        }
                    }
                }

                return m_cellFormat;
            }
            set
            {
                // Only overrides are copied into each cell's existing format, so settings the
                // value leaves unset keep their per-cell values.
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    SheetXmlConverter.CopyCellFormatOverrides(value, cell.CellFormat);
                }

                // The given object is cached as-is, not copied, so later changes to it by the
                // caller are visible through this property.
                m_cellFormat = new RangeCellFormat(this, value);
            }
        }

        /// <summary>
        /// Specifies the numeric value.
        /// </summary>
        /// <remarks>Setting this property updates the value of all cells in the range.</remarks>
        public double? Number
        {
            get
            {
                foreach (Cell cell in Worksheet.VisitCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    if (cell != null)
                        return cell.Number;
                }

                return null;
            }
            set
            {
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    cell.Number = value;
                }
            }
        }

        /// <summary>
        /// Specifies the boolean value.
        /// </summary>
        /// <remarks>Setting this property updates the value of all cells in the range.</remarks>
        public bool? Boolean
        {
            get
            {
                foreach (Cell cell in Worksheet.VisitCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    if (cell != null)
                        return cell.Boolean;
                }

                return null;
            }
            set
            {
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    cell.Boolean = value;
                }
            }
        }

        /// <summary>
        /// Specifies the date-time value.
        /// </summary>
        /// <remarks>Setting this property updates the value of all cells in the range.</remarks>
        public System.DateTime? DateTime
        {
            get
            {
                foreach (Cell cell in Worksheet.VisitCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    if (cell != null)
                        return cell.DateTime;
                }

                return null;
            }
            set
            {
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                    cell.DateTime = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Inserts a new comment for this cell.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        ///   <para><paramref name="comment"/> is <see langword="null"/> or empty.</para>
        ///   <para>-or-</para>
        ///   <para><paramref name="author"/> is <see langword="null"/> or empty.</para>
        /// </exception>
        public void InsertComment(
            string comment,
            string author)
        {
            // Only null is rejected. An empty comment or author passes this check.
            if (comment == null)
                throw new ArgumentNullException("comment");

            if (author == null)
                throw new ArgumentNullException("author");

            // The whole range is turned into one reference, so a multi-cell range gets a single
            // comment keyed by its range reference, not one comment per cell.
            var rangeReference = CellAddress.GetRangeReference(FirstRow, FirstColumn, LastRow, LastColumn);

            // Inserts a new comment and replaces an existing comment with the same cell reference.
            Worksheet.InsertComment(rangeReference, comment, author);
        }

        /// <summary>
        /// Inserts a new comment without an author.
        /// </summary>
        /// <param name="comment">
        /// <para>The comment body.</para>
        /// <para><b>Required</b></para>
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   <para><paramref name="comment"/> is <see langword="null"/> or empty.</para>
        /// </exception>
        public void InsertComment(string comment)
        {
            if (comment == null)
                throw new ArgumentNullException("comment");

            // string.Empty is passed as the author, so the authorless overload is never a null
            // author.
            string rangeReference = CellAddress.GetRangeReference(FirstRow, FirstColumn, LastRow, LastColumn);

            // Inserts a new comment and replaces an existing comment with the same cell reference.
            Worksheet.InsertComment(rangeReference, comment, string.Empty);
        }

        /// <summary>
        /// Deletes the comment that is associated with the cell.
        /// </summary>
        public void DeleteComment()
        {
            string rangeReference = CellAddress.GetRangeReference(FirstRow, FirstColumn, LastRow, LastColumn);

            // The lookup is by the same range reference that InsertComment builds, so only a
            // comment inserted for exactly these bounds will match.
            Worksheet.DeleteComment(rangeReference);
        }

        /// <summary>
        /// Applies the default cell style to this range, i.e. blue underlined font.
        /// </summary>
        /// <remarks>
        /// <para>If the range is to be converted to a hyperlink, you must apply a cell style fit for hyperlinks.  By default, hyperlinks appear in blue text and are underlined.</para>
        /// </remarks>
        public void ApplyDefaultHyperlinkStyle()
        {
            // Both changes go through the CellFormat property, so they act on the RangeCellFormat
            // wrapper; GetCells creates the cells first when none exist yet.
            if (CellFormat == null)
            {
                foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                {
                }
            }

            CellFormat.Font.Color = new Valrozo.Documents.Spreadsheets.ThemeColor()
            {
                ThemeIndex = 10 /* hyperlink */
            };

            CellFormat.Font.Underline = Valrozo.Documents.Spreadsheets.UnderlineType.Single;
        }

        /// <summary>
        /// Copies the values, formulae and cell formats of the source range to the target range.
        /// </summary>
        /// <param name="destination">
        /// <para>The range to copy data to.</para>
        /// <para><b>Required.</b></para>
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   <para><paramref name="destination"/> is <see langword="null"/> or empty.</para>
        /// </exception>
        public void CopyTo(Range destination)
        {
            if (destination == null)
                throw new ArgumentNullException("destination");

            // Both ranges are walked in their own enumeration order and paired cell by cell, not
            // by relative position. Ranges with different shapes pair cells that do not line up.
            System.Collections.Generic.IEnumerator<Cell> enumeratorSource = GetEnumerator();
            System.Collections.Generic.IEnumerator<Cell> enumeratorTarget = destination.GetEnumerator();

            // Copying stops at the shorter range. Extra source cells are ignored, and extra target
            // cells are left untouched.
            while (enumeratorSource.MoveNext())
            {
                // exit loop if there are no more cells in target range
                if (!enumeratorTarget.MoveNext())
                    break;

                enumeratorSource.Current.CopyTo(enumeratorTarget.Current);
            }
        }

        /// <summary>
        /// Gets enumerator that enumerates all cells in this range.
        /// </summary>
        /// <returns>Enumerator that can enumerate all cells in this range.</returns>
        public System.Collections.Generic.IEnumerable<Cell> GetCells()
        {
            // Same sequence as GetEnumerator, exposed as an IEnumerable so it can be used with
            // foreach or LINQ directly.
            foreach (Cell cell in Worksheet.GetCells(FirstRow, FirstColumn, LastRow, LastColumn))
                yield return cell;
        }
    }
}
