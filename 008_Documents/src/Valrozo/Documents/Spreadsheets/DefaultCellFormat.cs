/*
 * A CellFormat2 that adds no fields and keeps its read layout.
 */
namespace Valrozo.Documents.Spreadsheets
{
    internal class DefaultCellFormat : CellFormat2
    {
        public DefaultCellFormat(RecordReader reader) : base(reader)
        {
        }
    }
}
