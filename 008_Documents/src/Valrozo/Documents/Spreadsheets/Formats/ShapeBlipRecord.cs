/*
 * Holds a UInt32Field shape id, a DrawingContainer and a VariableString under FieldIds 0 to 2; the
 * constructor only passes the reader to the SizedRecord base.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class ShapeBlipRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field ShapeId;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.DrawingContainer ShapeGroup;
        
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.VariableString BlipRef;
        
        public ShapeBlipRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
    }
}
