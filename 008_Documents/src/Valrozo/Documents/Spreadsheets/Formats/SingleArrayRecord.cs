/*
 * Wraps a single ArrayRecord under FieldId 0; the constructor only passes the reader to the
 * SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class SingleArrayRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.ArrayRecord SingleArray;
        
        public SingleArrayRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
