namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents a collection of <see cref="Valrozo.Documents.Spreadsheets.Table"/> objects.
    /// </summary>
    public class Tables : System.Collections.Generic.List<Table>
    {
        /// <summary>
        /// Creates a new instance of <see cref="Tables"/>.
        /// </summary>
        public Tables()
        {
        }
    }
}
