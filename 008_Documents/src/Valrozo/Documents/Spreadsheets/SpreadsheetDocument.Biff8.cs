namespace Valrozo.Documents.Spreadsheets
{
    public partial class SpreadsheetDocument
    {
        /// <summary>
        /// An empty document for the BIFF8 reader to fill: the template's workbook with its
        /// sheets cleared, as the (path, format) constructor starts.
        /// </summary>
        internal SpreadsheetDocument(FormatNewType formatType)
        {
            ExcelTemplate.Instance.WriteDocument(this);
            this.Workbook.Worksheets.Clear();
        }
    }
}
