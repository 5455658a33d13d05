/*
 * Holds a BitField header, an EntryListRecord2 body and an OffsetRecord tail under FieldIds 0 to
 * 2; the constructor only passes the reader to the SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class SubRecordGroup : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField GroupHeader;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.EntryListRecord2 GroupBody;
        
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.OffsetRecord GroupTail;
        
        public SubRecordGroup(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
