/*
 * Reads and writes a length-prefixed block: a BitField size followed by an EntryListRecord2 of
 * that size. Render writes the size first and then renders the body. It then goes back and
 * rewrites the size with the byte count the body actually produced, so the written size matches
 * the body that follows it.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class ArrayRecord : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.BitField ItemSize;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.EntryListRecord2 ArrayBody;
        
        public ArrayRecord(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
        
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader)
        {
            this.ItemSize = new Valrozo.Documents.Spreadsheets.Formats.BitField(reader);
            // A null or zero size leaves ArrayBody null, and a later Render then writes a size of
            // 0.
            if (this.ItemSize.Value != null && this.ItemSize.Value > 0)
            {
                this.ArrayBody = new Valrozo.Documents.Spreadsheets.Formats.EntryListRecord2(reader, this.ItemSize.Value.Value);
            }
        }
        
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer)
        {
            // The mark is taken before ItemSize so that the rewrite below lands on the size field
            // itself.
            Valrozo.Documents.Spreadsheets.Formats.StreamRange mark = writer.CurrentMark();
            writer.Write(this.ItemSize);
            long num = writer.GetOffset();
            if (this.ArrayBody != null)
            {
                this.ArrayBody.Render(writer);
            }
            // Example: a body that renders 12 bytes gives 12. The ushort cast keeps only the low
            // 16 bits, so a count above 65535 is stored modulo 65536.
            long num_1 = writer.GetOffset() - num;
            using (new Valrozo.Documents.Spreadsheets.Formats.StreamPositionRestorer(writer))
            {
                writer.WriteMark(mark);
                // This also overwrites the in-memory ItemSize, so after Render it holds the
                // measured size rather than the value read; ItemSize must be non-null before
                // Render.
                this.ItemSize.Value = (ushort)num_1;
                writer.Write(this.ItemSize);
            }
        }
    }
}
