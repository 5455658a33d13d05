namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents a table in Excel format.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// Creates a new instance of <see cref="Table"/>.
        /// </summary>
        public Table()
        {
        }

        /// <summary>
        /// Specifies the border format for the cell.  
        /// </summary>
        /// <remarks>Cell border format is used when HeaderRowBorderFormatId and TotalRowBorderFormatId properties are not specified.</remarks>
        public int? BorderFormatId
        {
            // Every property is nullable, so an unset value can be told apart from an explicit
            // zero or false.
            get;
            set;
        }

        /// <summary>
        /// Specifies the comment for this table.  
        /// </summary>
        public string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the unique identifier for a table connection.
        /// </summary>
        public int? ConnectionId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the builtin or xlstyle cell style name that will be applied to the cells that corresponds to the table data.  
        /// </summary>
        public string DataCellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell format for the cell that is applied for the table data.
        /// </summary>
        public int? DataFormatId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the display name for the table. This value is put into the defined names. 
        /// </summary>
        public string DisplayName
        {
            // The display name is placed into the defined names, so it needs to be unique among
            // them.
            get;
            set;
        }

        /// <summary>
        /// Specifies the border format for the cell corresponding to the header row. 
        /// </summary>
        public int? HeaderRowBorderFormatId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the builtin or xlstyle cell style name that will be applied to the header row cells.  
        /// </summary>
        public string HeaderRowCellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the number of header rows on the table.  
        /// </summary>
        public int? HeaderRowCount
        {
            // Null means the count was not specified, which is not the same as zero header rows.
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell format for the cell corresponding to the header row. 
        /// </summary>
        public int? HeaderRowFormatId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the unique identifier within this worksheet.
        /// </summary>
        public int? Id
        {
            get;
            set;
        }

        /// <summary>
        /// A flag indicating whether a new row is autmatically inserted below the existing table range.
        /// </summary>
        /// <remarks>This flag only applies when the table range has been recalculated.</remarks>
        public bool? InsertRow
        {
            // Meaningful only when the table range has been recalculated.
            get;
            set;
        }

        /// <summary>
        /// A flag indicating whether shifting of cells is to be done down when a new row is inserted.
        /// </summary>
        /// <remarks>This flag only applies when the insertRow attribute is explicitly true and the table is recalculated.</remarks>
        public bool? InsertRowShift
        {
            // Takes effect only when InsertRow is explicitly true and the table is recalculated.
            get;
            set;
        }

        /// <summary>
        /// Specifies the internal name for the table. This value is put into the defined name.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// A flag indicating whether the table is visible to the client application.
        /// </summary>
        public bool? Published
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell reference for the upper left and lower right cell in the table.
        /// </summary>
        public string Reference
        {
            // Stored as text, a cell reference to the upper left and lower right cells. It is not
            // checked against the table's columns or any range here.
            get;
            set;
        }

        /// <summary>
        /// Specifies the type for a table column.
        /// </summary>
        /// <remarks>This attribute should be preserved.</remarks>
        public Valrozo.Documents.Spreadsheets.TableType? TableType
        {
            // The remarks ask that this value be preserved. Leave it as set when round-tripping a
            // table.
            get;
            set;
        }

        /// <summary>
        /// Specifies the border format for the cell corresponding to the totals row.
        /// </summary>
        public int? TotalsRowBorderFormatId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the builtin or xlstyle cell style name that will be applied to the totals row cells.  
        /// </summary>
        public string TotalsRowCellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the number of totals lines on the table.  
        /// </summary>
        public int? TotalsRowCount
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell format for the cell corresponding to the totals row. 
        /// </summary>
        public int? TotalsRowFormatId
        {
            get;
            set;
        }

        /// <summary>
        /// A flag indicating whether the totals row is shown.
        /// </summary>
        public bool? TotalsRowShown
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies a collection that represents the auto filter properties for the worksheet that this table part belongs to. 
        /// </summary>
        public Valrozo.Documents.Spreadsheets.AutoFilter AutoFilter
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies a collection that represents the current sorting state for the worksheet that this table part belongs to. 
        /// </summary>
        public Valrozo.Documents.Spreadsheets.SortState SortState
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies a collection that represents the table columns. 
        /// </summary>
        public Valrozo.Documents.Spreadsheets.TableColumns TableColumns
        {
            // Null until assigned, and no default collection is created, so callers must create
            // the list before adding columns.
            get;
            set;
        }

        /// <summary>
        /// Specifies a table style information on a Table.
        /// </summary>
        public Valrozo.Documents.Spreadsheets.TableStyleInfo TableStyleInfo
        {
            get;
            set;
        }
    }
}
