/*
 * Reads a UInt32Field id, a BitField size and an AnchorBodyRecord in that order, and renders them
 * in the same order.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class ShapeAnchorRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field AnchorId;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField AnchorSize;
        
        [FieldId(2)]
        public Valrozo.Documents.Spreadsheets.Formats.AnchorBodyRecord AnchorBody;
        
        public ShapeAnchorRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
        
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader)
        {
            this.AnchorId = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.AnchorSize = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            this.AnchorBody = new Valrozo.Documents.Spreadsheets.Formats.AnchorBodyRecord(reader);
        }
        
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer)
        {
            writer.Write(this.AnchorId);
            // AnchorSize is written as stored and is not recomputed from AnchorBody as ArrayRecord
            // does, so edits to the body need a matching size update.
            writer.Write(this.AnchorSize);
            // AnchorBody must be non-null here.
            this.AnchorBody.Render(writer);
        }
    }
}
