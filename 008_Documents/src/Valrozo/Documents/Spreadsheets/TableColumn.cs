namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents a table column in Excel format.
    /// </summary>
    public class TableColumn
    {
        /// <summary>
        /// Creates a new instance of <see cref="TableColumn"/>.
        /// </summary>
        public TableColumn()
        {
        }

        /// <summary>
        /// Specifies the builtin or xlstyle cell style name that will be applied to the cells that correspond to this table column data in the worksheet.  
        /// </summary>
        public string DataCellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell format for data cells in this column.
        /// </summary>
        public int? DataFormatId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the builtin or xlstyle cell style name that will be applied to the cell that is the header row cell for this item in the worksheet.  
        /// </summary>
        public string HeaderRowCellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell format for the header row cell corresponding to this column.
        /// </summary>
        public int? HeaderRowDifferentialFormattingId
        {
            // Unlike the table, the column-level format ids are named as differential formatting
            // ids. Keep the two kinds of id separate.
            get;
            set;
        }

        /// <summary>
        /// Specifies the unique identifier for the corresponding tableColumn element.
        /// </summary>
        public int? Id
        {
            // The id identifies the matching tableColumn element and is expected to be unique
            // within the table. It is not enforced here.
            get;
            set;
        }

        /// <summary>
        /// Specifies the name for a column.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the unique identifier field id for a query table column.
        /// </summary>
        public int? QueryTableFieldId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the builtin or xlstyle cell style name that will be applied to the cell that is the totals row cell for this item in the worksheet.  
        /// </summary>
        public string TotalsRowCellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the cell format for the totals cell corresponding to this column.
        /// </summary>
        public int? TotalsRowDifferentialFormattingId
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the aggregate function associated with the total row of a given column.
        /// </summary>
        public Valrozo.Documents.Spreadsheets.TotalsRowFunctionType? TotalsRowFunction
        {
            // Null means no aggregate function is specified for the totals row of this column.
            get;
            set;
        }

        /// <summary>
        /// Specifies the label to be used for the total row in the given column.
        /// </summary>
        public string TotalsRowLabel
        {
            // Label text for the totals row cell of this column.
            get;
            set;
        }

        /// <summary>
        /// Specifies the string that specifies the path of the XmlColumn.
        /// </summary>
        public string UniqueName
        {
            get;
            set;
        }
    }
}
