/*
 * Pairs a BitField kind with a ByteArrayValue body, the same layout as AnchorRecordPair; the
 * constructor only passes the reader to the base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class TextRecordPair : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        public Valrozo.Documents.Spreadsheets.Formats.BitField TextKind;
        
        public Valrozo.Documents.Spreadsheets.Formats.ByteArrayValue TextBody;
        
        public TextRecordPair(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
