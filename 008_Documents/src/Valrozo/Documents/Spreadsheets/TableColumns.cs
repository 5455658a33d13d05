namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents a collection of <see cref="Valrozo.Documents.Spreadsheets.TableColumn"/> objects.
    /// </summary>
    public class TableColumns : System.Collections.Generic.List<TableColumn>
    {
        /// <summary>
        /// Creates a new instance of <see cref="TableColumns"/>.
        /// </summary>
        public TableColumns()
        {
        }
    }
}
