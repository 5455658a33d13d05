/*
 * Reads a 32-bit UInt32Field of flags followed by a VariableString and writes them back in the
 * same order.
 */
namespace Valrozo.Documents.Spreadsheets.Formats
{
    internal class OptionsRecord2 : Valrozo.Documents.Spreadsheets.Formats.SizedRecord
    {
        [FieldId(0)]
        public Valrozo.Documents.Spreadsheets.Formats.UInt32Field OptionsFlags;
        
        [FieldId(1)]
        public Valrozo.Documents.Spreadsheets.Formats.VariableString OptionsBody;
        
        public OptionsRecord2(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader) : base(reader)
        {
        }
        
        public override void ReadBody(Valrozo.Documents.Spreadsheets.Formats.RecordReader reader)
        {
            this.OptionsFlags = new Valrozo.Documents.Spreadsheets.Formats.UInt32Field(reader);
            this.OptionsBody = new Valrozo.Documents.Spreadsheets.Formats.VariableString(reader);
        }
        
        public override void Render(Valrozo.Documents.Spreadsheets.Formats.RecordStreamWriter writer)
        {
            // OptionsBody must be set before Render; the flags word goes first so that the string
            // follows it, as on read.
            writer.Write(this.OptionsFlags);
            this.OptionsBody.Render(writer);
        }
    }
}
