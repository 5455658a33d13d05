/*
 * Reads a ShapeOptionsRecord followed by a ChildRecordList2 and renders them in that same order,
 * so a write reproduces the layout of a read.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class DrawingContainer : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.ShapeOptionsRecord ShapeData;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.ChildRecordList2 ChildRecords;
        
        public DrawingContainer(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
        
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader)
        {
            this.ShapeData = new Valrozo.Documents.Spreadsheets.Formats.ShapeOptionsRecord(reader);
            this.ChildRecords = new Valrozo.Documents.Spreadsheets.Formats.ChildRecordList2(reader);
        }
        
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer)
        {
            // Both parts must be set, by ReadBody or by assignment, before Render is called.
            this.ShapeData.Render(writer);
            this.ChildRecords.Render(writer);
        }
    }
}
