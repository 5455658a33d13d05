/*
 * Pairs a BitField kind with a ByteArrayValue body; the only behavior here is the constructor,
 * which hands the reader to the SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class AnchorRecordPair : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        public Valrozo.Documents.Spreadsheets.Formats.BitField AnchorKind;
        
        public Valrozo.Documents.Spreadsheets.Formats.ByteArrayValue AnchorBody;
        
        public AnchorRecordPair(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
