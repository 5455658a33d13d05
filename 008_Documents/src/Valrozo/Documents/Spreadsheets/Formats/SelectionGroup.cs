/*
 * Holds a BitField header and an ArrayRecord, whose own Render rewrites its size from the bytes it
 * actually writes.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class SelectionGroup : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField SelectionHeader;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.ArrayRecord SelectionArray;
        
        public SelectionGroup(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
